/* Stands in for the suite's native libraries that melmero calls through DllImport (pimm.arx,
 * cdutility.arx, TestDll2005.dll, trasfCoordUtils.dll, GestSistCoordinate.dll,
 * GestioneSistemiQuote.dll, user32.dll), mapped onto this library by melmero.dll.config.
 * Each entry point only forwards its arguments to the managed callback registered under its
 * index by the host (Quatania.CADInterfaceMgd.NativeCallbacks); without one it returns 0. */
typedef unsigned short wch;
typedef struct { double x, y, z; } pt3;

static void *cb[32];

void cdnative_register(int idx, void *fn) { if (idx >= 0 && idx < 32) cb[idx] = fn; }

#define CALL(i, T, ...) (cb[i] ? ((T)cb[i])(__VA_ARGS__) : 0)

int insertImage3Points(const wch *f, const wch *n, double xo, double yo, double xu, double yu, double xv, double yv)
{ return CALL(0, int (*)(const wch *, const wch *, double, double, double, double, double, double), f, n, xo, yo, xu, yu, xv, yv); }
int insertImage(const wch *f, const wch *n, double x, double y, double sc, double rot, const wch *lay)
{ return CALL(1, int (*)(const wch *, const wch *, double, double, double, double, const wch *), f, n, x, y, sc, rot, lay); }
int imageNameAlreadyInUse(const wch *n) { return CALL(2, int (*)(const wch *), n); }
void poly2hatch(const wch *lay) { if (cb[3]) ((void (*)(const wch *))cb[3])(lay); }
int InizializzaDesc(wch *cod, wch *desc, wch *proj) { return CALL(4, int (*)(wch *, wch *, wch *), cod, desc, proj); }
int TrasformaPtArray(const wch *in, const wch *out, int n, pt3 *p) { return CALL(5, int (*)(const wch *, const wch *, int, pt3 *), in, out, n, p); }
int TrasformaPtArrayOnGeoids(const wch *in, const wch *out, int n, pt3 *p) { return CALL(5, int (*)(const wch *, const wch *, int, pt3 *), in, out, n, p); }
int SetGeoid(int src, const wch *code, const wch *grid, int tipo, int unita) { return CALL(6, int (*)(int, const wch *, const wch *, int, int), src, code, grid, tipo, unita); }
int LoadTrasLibs(void) { return CALL(15, int (*)(void)); }
void LiberaTutto(void) { if (cb[16]) ((void (*)(void))cb[16])(); }
int gestioneQuote(wch *desc, wch *cod, int *unita, wch *griglia, int *tipo, wch *msg)
{ return CALL(7, int (*)(wch *, wch *, int *, wch *, int *, wch *), desc, cod, unita, griglia, tipo, msg); }
void *malloc(unsigned long n);
/* errMessage comes back as a new (empty) message: the caller's marshaller frees what it finds there. */
int SetSistGeod(const wch *cod, const wch *desc, wch **err)
{
    int r = CALL(8, int (*)(const wch *, const wch *, wch **), cod, desc, err);
    if (err) { wch *m = malloc(sizeof(wch)); m[0] = 0; *err = m; }
    return r;
}
int SetSistCart(const wch *in, const wch *out, wch *err) { return CALL(9, int (*)(const wch *, const wch *, wch *), in, out, err); }
int Trasforma(double *x, double *y, double *z, wch *err) { return CALL(10, int (*)(double *, double *, double *, wch *), x, y, z, err); }
int Libera(void) { return CALL(11, int (*)(void)); }
int EnableWindow(void *h, int en) { return CALL(12, int (*)(void *, int), h, en); }
void *SetActiveWindow(void *h) { return cb[13] ? ((void *(*)(void *))cb[13])(h) : 0; }
void *SetFocus(void *h) { return cb[14] ? ((void *(*)(void *))cb[14])(h) : 0; }
