/*
 * Unit tests for the result conversions and calculations. They cover turning electronic-target
 * shots into series strings, sums and coordinates, splitting series sums into ranges, drawing
 * target images, ranking teams and sharing prizes. Each test builds its input in memory, and only
 * the target-image test writes files, under the temporary directory from Globals.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BelnoLin.ScorelistFormat;
using NorveRo;
using SyneTro;
using WelveVio;
using Xunit;

namespace ViewTests
{
    public class ConvTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class per test, so each test gets a fresh converter.
        /// </summary>
        ResultConv conv = new ResultConv();

        [Fact]
        public void MlSeries_gives_symbols_sum_inner_tens_and_coordinates()
        {
            // An inner ten (C = 1) gives O, a plain ten X, a 7 its digit, and a zero a dash. The
            // value "x" also gives a dash, plus an error naming shot 5. The sum is 10 + 10 + 7 =
            // 27 with one inner ten, and shots without coordinates add an empty "#%" pair.
            var shots = new List<Shots> {
                new Shots { Nr = 1, Vm = "10", C = 1, X = "1", Y = "2" }, new Shots { Nr = 2, Vm = "10", C = 0, X = "0", Y = "0" },
                new Shots { Nr = 3, Vm = "7", C = 0, X = "3", Y = "4" }, new Shots { Nr = 4, Vm = "0", C = 0 }, new Shots { Nr = 5, Vm = "x", C = 0 } };
            Assert.True(conv.getMlSeries(shots, "1", "3", out string serie, out int sum, out int ix, out string xy, out string err));
            Assert.Equal("OX7--", serie);
            Assert.Equal(27, sum);
            Assert.Equal(1, ix);
            Assert.Equal("1#2%0#0%3#4%#%#%", xy);
            Assert.Contains("Skudd nr 5", err);
        }

        [Fact]
        public void SiusSeries_counts_a_shot_out_of_time_as_a_miss()
        {
            // The out-of-time 10 scores nothing and gives a dash with empty coordinates, so the
            // sum is 10 + 9 = 19; the inner ten gives O.
            var shots = new List<VelneVel.ScoreEntry> {
                new VelneVel.ScoreEntry { PrimaryScore = 10, InnerTen = true, InTime = true, X = "0.5", Y = "1" },
                new VelneVel.ScoreEntry { PrimaryScore = 9, InTime = true, X = "2", Y = "3" },
                new VelneVel.ScoreEntry { PrimaryScore = 10, InTime = false, X = "0", Y = "0" } };
            Assert.True(conv.getSiusSeries(shots, out string serie, out int sum, out int ix, out string xy, out string err));
            Assert.Equal("O9-", serie);
            Assert.Equal(19, sum);
            Assert.Equal(1, ix);
            Assert.Equal("0.5#1%2#3%#%", xy);
        }

        [Fact]
        public void RangSeries_sums_ranges_over_parts_and_refuses_a_wrong_count()
        {
            // Two series per range: part one gives 48 + 50 = 98, part two gives 47 + 49 = 96 and
            // 50 + 46 = 96, and the old sumr5 of 7 is cleared.
            OvelseDef ov = new OvelseDef { serierpdelovelse1 = 2, serierpdelovelse2 = 4, seriePerRang = 2 };
            Resultat r = new Resultat { delsumDelOvelse1 = "48;50;", delsumDelOvelse2 = "47;49;50;46;", sumr5 = 7 };
            Assert.True(conv.saveRangSeries(r, ov));
            Assert.Equal(new[] { 98, 96, 96, 0 }, new[] { r.sumr1, r.sumr2, r.sumr3, r.sumr5 });

            // Three sums where the definition asks for four make saveRangSeries return false and
            // leave sumr1 reset to 0.
            r.delsumDelOvelse2 = "47;49;50;";
            Assert.False(conv.saveRangSeries(r, ov));
            Assert.Equal(0, r.sumr1);
        }

        [Fact]
        public void PerTreffRangStr_reads_the_last_shot_first()
        {
            // The symbols of both parts are combined and read from the last shot backwards into
            // one rank string; a result with no series gives false.
            Resultat r = new Resultat { serierDelOvelse1 = "9X;", serierDelOvelse2 = "O1-;" };
            Assert.True(conv.getPerTreffRangStr(r));
            Assert.Equal("TKABC", r.perTreffRangStr);
            Assert.False(conv.getPerTreffRangStr(new Resultat()));
        }

        [Fact]
        public void TargetImages_one_png_per_series_with_hits_and_old_ones_removed()
        {
            // A stale image for series 3 is written first; that series has a symbol but no
            // coordinates, and the call must still remove its old image.
            Directory.CreateDirectory(Globals.DirTmpPath);
            string file3 = Globals.MlTargetFileBaseNamePath.Replace("<index>", "3");
            File.WriteAllText(file3, "old");
            Resultat r = new Resultat { mlCal = ".22", mlTarget = "ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR;ISSF25PR",
                serierDelOvelse1 = "O9;X3;", mlXyDelOvelse1 = "0#0%10#10%;5#5%100#0%;", serierDelOvelse2 = "9;", mlXyDelOvelse2 = string.Empty };
            r.serierDelOvelse3 = r.serierDelOvelse4 = r.serierDelOvelse5 = r.serierDelOvelse6 = string.Empty;
            r.mlXyDelOvelse3 = r.mlXyDelOvelse4 = r.mlXyDelOvelse5 = r.mlXyDelOvelse6 = string.Empty;
            new TargetImage().createTargetImages(r);

            Assert.False(File.Exists(file3));
            using (Bitmap b1 = new Bitmap(Globals.MlTargetFileBaseNamePath.Replace("<index>", "1")))
            using (Bitmap b2 = new Bitmap(Globals.MlTargetFileBaseNamePath.Replace("<index>", "2")))
            {
                // Half the height is used for both coordinates, so the image is taken to be
                // square; the shot at 0#0 of series 1 colours the center pixel lime.
                int c = b1.Height / 2;
                Assert.Equal(Color.Lime.ToArgb(), b1.GetPixel(c, c).ToArgb());
                // 100 mm right of center on the 25 m precision face (2 px per mm), value 3: outside the dark area.
                Assert.Equal(Color.Red.ToArgb(), b2.GetPixel(c + 200, c).ToArgb());
            }
        }

        [Fact]
        public void Team_rows_add_up_their_members_of_the_class_and_rank_by_sum()
        {
            CalcCmn calc = new CalcCmn();
            // The first three rows form team 1 and the rest team 2, and only the last row (300) is
            // in class 8. Summing class 7 gives team 1 290 + 285 + 270 = 845 and team 2 285 + 260
            // + 250 = 795, ranked 1 and 2.
            var rows = new[] { 290, 285, 270, 285, 260, 250, 300 }.Select((p, i) => new ResultatViewRang { lagId = i < 3 ? 1 : 2, mKlasseId = i < 6 ? 7 : 8, totsum = p, sumr1 = p }).ToList();
            var lag = calc.sortLag(calc.aggregateLag(rows, 7), Globals.RangeringBaneId, false);
            Assert.Equal(new[] { "1:845:1", "2:795:2" }, lag.Select(p => p.lagId + ":" + p.totsum + ":" + p.plasseringVal));
        }

        [Fact]
        public void Prizes_from_the_shipped_table_are_shared_on_ties()
        {
            // With premieandel 30, the two rows tied at placement 2 get the same prize, and
            // placement 5 gets none.
            List<ResultatViewRang> rows = new[] { 1, 2, 2, 4, 5, 6, 7, 8, 9, 10 }.Select(p => new ResultatViewRang { plasseringVal = p }).ToList();
            Assert.True(new CalcCmn().calculatePrize(rows, 30));
            Assert.Equal(new[] { 120, 75, 75, 30, 0 }, rows.Take(5).Select(p => p.premie));
            Assert.Equal(117, CalcPremie.getPremier(400, 30).Count);
        }
    }
}
