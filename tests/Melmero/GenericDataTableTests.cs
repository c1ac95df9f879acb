/*
 * Checks the return codes of LoadGenericDataTable over a folder of .xgdt files: -2 for a missing
 * folder or one without tables, the count of tables when all load, -1 for two file names differing
 * only by case, 0 when a file cannot be read.
 */
using System.Collections.Generic;
using System.IO;
using GdtShapeIO;
using Xunit;

namespace Tests.Melmero
{
    public class GenericDataTableTests
    {
        [Fact]
        public void LoadGenericDataTable_ReturnsTheCodesItsCallersTest()
        {
            string dir = Path.Combine(Path.GetTempPath(), "melmero_gdt");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            var l = new List<GenericDataTable>();
            Assert.Equal(-2, GenericDataTable.LoadGenericDataTable(ref l, dir));        // no folder
            Directory.CreateDirectory(dir);
            Assert.Equal(-2, GenericDataTable.LoadGenericDataTable(ref l, dir));        // no table

            var t = new GenericDataTable();
            t.Rows.Add(new GenericDataRow { Name = "Quota", Type = typeof(double), Length = 20, IsTagField = true });
            // The table is saved with no name; the load names it after its file.
            global::melmero.ObjectSerializer.WriteXML(t, Path.Combine(dir, "Strade.xgdt"));
            Assert.Equal(1, GenericDataTable.LoadGenericDataTable(ref l, dir));
            Assert.Equal("Strade", l[0].Name);                                        // named after its file
            Assert.Equal(typeof(double), l[0].Rows[0].Type);
            Assert.True(l[0].Rows[0].IsTagField);

            File.Copy(Path.Combine(dir, "Strade.xgdt"), Path.Combine(dir, "STRADE.xgdt"));
            // The list is cleared so this load is not mixed with the earlier one.
            l.Clear();
            Assert.Equal(-1, GenericDataTable.LoadGenericDataTable(ref l, dir));        // same name but for case
            File.Delete(Path.Combine(dir, "STRADE.xgdt"));
            // Truncated XML that cannot be deserialized.
            File.WriteAllText(Path.Combine(dir, "Rotta.xgdt"), "<GenericDataTable><Rows>");
            // Strade.xgdt is still present, yet one unreadable file makes the whole call return 0.
            Assert.Equal(0, GenericDataTable.LoadGenericDataTable(ref l, dir));         // unreadable
        }
    }
}
