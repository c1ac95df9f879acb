using System.IO;
using System.Xml.Serialization;
using Quatania.CDChartElements;
using Xunit;

namespace Tests
{
    public class ChartStyleTests
    {
        [Fact]
        public void StyleClonedWrittenAndReadBackKeepsBandsSeriesAndPoints()
        {
            IChartStyle style = ChartElementFactory.CreateChartStyle();
            style.Name = "Profilo";
            style.FirstProg = 1234.5F;
            IChartProcedure band = ChartElementFactory.CreateChartProcedure();
            band.Name = "Quote";
            band.Height = 20;
            band.ScaleY = 100;
            IChartSerie serie = ChartElementFactory.CreateChartSerie();
            serie.Name = "Terreno";
            serie.Code = "T";
            serie.ColorIndex = 3;
            serie.SerieColor = System.Drawing.Color.FromArgb(255, 0, 0);
            serie.AddPoint(ChartElementFactory.CreateChartSeriePoint("p1", "c1", 10, 100.5, 0, 128, 0));
            serie.AddPoint(ChartElementFactory.CreateChartSeriePoint("p2", "c2", 20, 101.5, 0, 0, 255));
            band.AddChartSerie(serie);
            style.AddBand(band);

            IChartStyle copy = ChartElementFactory.CreateChartStyle();
            ChartElementFactory.CloneChartStyle(style, copy, false);
            Assert.Equal(2, copy.Procedures[0][0].Count());
            Assert.Equal(101.5, copy.Procedures[0][0][1].YValue);

            XmlSerializer xs = new XmlSerializer(typeof(ChartStyle));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, copy);
            ChartStyle read = (ChartStyle)xs.Deserialize(new StringReader(sw.ToString()));

            Assert.Equal("Profilo", read.Name);
            Assert.Equal(1234.5F, read.FirstProg);
            IChartProcedure readBand = Assert.Single(read.Procedures);
            Assert.Equal("Quote", readBand.Name);
            Assert.Equal(100, readBand.ScaleY);
            IChartSerie readSerie = readBand[0];
            Assert.Equal("T", readSerie.Code);
            Assert.Equal(3, readSerie.ColorIndex);
            Assert.Equal(255, readSerie.SerieColor.R);
        }
    }
}
