/*
 * Checks that a chart style built through ChartElementFactory keeps its bands, series and points
 * when cloned into a new style and when written to XML and read back. It also checks that an
 * older-version XML loads with defaults for the elements it lacks. Building and reading go through
 * the factory's interfaces, while XmlSerializer is always given the concrete ChartStyle type.
 */
using System.IO;
using System.Linq;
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
            // Builds one band holding one series of two points. The clone is then read through
            // indexers: Procedures[0] is the band, [0] its series, and [1] the second point, whose
            // YValue must be the 101.5 passed here.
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

            // The clone, not the original, is what gets written, so the read-back values also show
            // that the clone carried them.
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
            // FromArgb(255, 0, 0) is pure red, so an R of 255 after reading shows that the colour
            // made the round trip.
            Assert.Equal(255, readSerie.SerieColor.R);
        }

        [Fact]
        public void BandWithoutSeriesAndSmallScaleSurviveWriteAndRead()
        {
            IChartStyle style = ChartElementFactory.CreateChartStyle();
            IChartProcedure empty = ChartElementFactory.CreateChartProcedure();
            empty.Name = "Vuota";
            // A band with no series and with fractional ScaleY and MinVal: an empty band must keep
            // its place first in the list, and small values must come back unchanged.
            empty.ScaleY = 0.02;
            empty.MinVal = 0.25;
            style.AddBand(empty);
            IChartProcedure band = ChartElementFactory.CreateChartProcedure();
            band.Name = "Quote";
            // A default series, so the second band reads back with exactly one series.
            band.AddChartSerie(ChartElementFactory.CreateChartSerie());
            style.AddBand(band);
            style.StepH = 50;

            XmlSerializer xs = new XmlSerializer(typeof(ChartStyle));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, style);
            ChartStyle read = (ChartStyle)xs.Deserialize(new StringReader(sw.ToString()));

            Assert.Equal(new[] { "Vuota", "Quote" }, read.Procedures.Select(p => p.Name));
            Assert.Equal(0.02, read.Procedures[0].ScaleY);
            Assert.Equal(0.25, read.Procedures[0].MinVal);
            Assert.Equal(1, read.Procedures[1].Count());
            Assert.Equal(50F, read.StepH);
        }

        [Fact]
        public void OlderVersionKeepsDefaultsAndReadsHtmlColourAndEnglishGroup()
        {
            // A version 1.1 file: Scala uses a comma as thousands separator, the colours are HTML
            // hex strings, and NomeGruppo holds the English group name.
            string xml = "<ChartStyle><Versione>1.1</Versione><Titolo>T</Titolo><Nome>N</Nome><Colore>#00FF00</Colore>"
                + "<LayerLegenda>L</LayerLegenda><StileLegenda>S</StileLegenda><LayerEtichette>E</LayerEtichette><StileEtichette>S</StileEtichette>"
                + "<Scala>1,000.0</Scala><ProgressivaIniziale>0.0</ProgressivaIniziale><ProgressivaFinale>10.0</ProgressivaFinale><AltezzaTestiLegenda>2.5</AltezzaTestiLegenda>"
                + "<Procedure><Procedura><Nome>B</Nome><Descrizione>D</Descrizione><Altezza>1.0</Altezza><Decimali>2</Decimali><ScalaY>1.0</ScalaY>"
                + "<ValoreMassimo>5.0</ValoreMassimo><ValoreMinimo>0.0</ValoreMinimo><AltezzaTesti>1.0</AltezzaTesti><TipoDiagramma>1</TipoDiagramma>"
                + "<CodiceProcedura>7</CodiceProcedura><StileTesto>0</StileTesto><MostraEtichette>True</MostraEtichette><Serie><DatiSerie>"
                + "<Nome>S1</Nome><Descrizione>D1</Descrizione><NomeGruppo>Current Scenario</NomeGruppo><TipoLinea>CONTINUOUS</TipoLinea>"
                + "<Colore>#0000FF</Colore><Unita>m</Unita><Codice>C1</Codice></DatiSerie></Serie></Procedura></Procedure>"
                + "<PassoEttometriche>100.0</PassoEttometriche></ChartStyle>";
            ChartStyle read = (ChartStyle)new XmlSerializer(typeof(ChartStyle)).Deserialize(new StringReader(xml));

            // 1,000.0 is read as 1000, and CADScale, which the file does not carry, is expected to
            // equal it; MaxRangeProgLayout, also absent, stays 0.
            Assert.Equal(1000F, read.Scale);
            Assert.Equal(1000, read.CADScale);
            Assert.Equal(0F, read.MaxRangeProgLayout);
            Assert.Equal(100F, read.StepH);
            IChartSerie serie = read.Procedures[0][0];
            // The English group name in the file comes back as the Italian one, and the series
            // colour #0000FF gives blue 255.
            Assert.Equal("Scenario Corrente", serie.GroupName);
            Assert.Equal(255, serie.SerieColor.B);
            Assert.Equal("C1", serie.Code);
        }
    }
}
