/*
 * Holds an optional native AcGeMatrix3d pointer and frees it through Module1.delete on Dispose,
 * then nulls the field so a later Dispose frees nothing twice.
 */
using System;
using System.Runtime.InteropServices;

namespace PointCloudSetter
{
public class CSetter : IDisposable
{
    public unsafe AcGeMatrix3d* _cur_matrix;

    public unsafe CSetter()
    {
        _cur_matrix = null;
    }

    private unsafe void ReleaseMatrix()
    {
        Module1.uv();
        if (_cur_matrix != null)
        {
            Module1.delete(_cur_matrix, 128UL);
            _cur_matrix = null;
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Only the explicit Dispose path frees the matrix; no finalizer is declared here.
        if (disposing)
        {
            ReleaseMatrix();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
}
