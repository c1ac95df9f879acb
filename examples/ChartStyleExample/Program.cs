/*
 * Round-trips one chart style through XML. The objects come from ChartElementFactory as
 * interfaces, but the serializer is built for ChartStyle, so Serialize works only if the factory's
 * style can be serialized as that type. A file path is required as the first argument.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Quatania.CDChartElements;

// Builds a chart style, saves it to the file named on the command line and prints what reading it back gives.
class Program
{
    static void Main(string[] args)
    {
        IChartStyle style = ChartElementFactory.CreateChartStyle();
        style.Name = "Profilo longitudinale";
        IChartProcedure band = ChartElementFactory.CreateChartProcedure();
        band.Name = "Quote";
        IChartSerie serie = ChartElementFactory.CreateChartSerie();
        serie.Name = "Terreno";
        serie.AddPoint(ChartElementFactory.CreateChartSeriePoint("P1", "1", 0, 100, 0, 128, 0));
        band.AddChartSerie(serie);
        style.AddBand(band);

        XmlSerializer xs = new XmlSerializer(typeof(ChartStyle));
        // The using block flushes and closes the writer before the same file is reopened for
        // reading. An existing file is overwritten.
        using (StreamWriter w = new StreamWriter(args[0]))
            xs.Serialize(w, style);
        ChartStyle read;
        using (StreamReader r = new StreamReader(args[0]))
            read = (ChartStyle)xs.Deserialize(r);
        Console.WriteLine("Style {0}, version {1}", read.Name, read.Version);
        foreach (IChartProcedure p in read.Procedures)
            for (int i = 0; i < p.Count(); i++)
                Console.WriteLine("  band {0}: serie {1}, colour {2}", p.Name, p[i].Name, p[i].SerieColor);
    }
}
