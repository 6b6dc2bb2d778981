/*
 * These xUnit tests check BHDVerteilung in several ways. A curve number yields fixed class counts
 * at 1 cm steps, and their quadratic mean matches the requested mean diameter. A level from 1 to 5
 * picks a curve from the species and the rounded diameter, and classes below 7 cm collapse onto
 * one value. Invalid inputs fill the error list in code order and leave the arrays empty.
 */
using System;
using System.Linq;
using libHEVerteilBHD;
using Xunit;

namespace libHEVerteilBHD.Tests
{
    public class BHDVerteilungTests
    {
        // Haeufigkeiten der Kurven 30 und 16 (je 1000 Baeume)
        private static readonly int[] intKurve30 = { 9, 18, 65, 112, 131, 150, 130, 110, 84, 57, 45, 31, 24, 15, 10, 5, 3, 1 };
        private static readonly int[] intKurve16 = { 1, 3, 6, 12, 17, 24, 33, 46, 59, 65, 71, 75, 80, 74, 69, 62, 55, 50,
                43, 36, 31, 24, 17, 13, 9, 8, 5, 4, 3, 2, 1, 1, 1 };

        /// <summary>
        /// Takes the square root of the count-weighted mean of squared diameters, accumulated in
        /// double. For example, classes 2 and 4 cm with one tree each give sqrt((4+16)/2) ≈ 3.16;
        /// empty input divides 0 by 0 and returns NaN.
        /// </summary>
        private static double QuadratischesMittel(float[] sngBHD, int[] intAnzahl)
        {
            double dblSumme = 0;
            for (int i = 0; i < sngBHD.Length; i++)
            {
                dblSumme += (double)sngBHD[i] * sngBHD[i] * intAnzahl[i];
            }
            return Math.Sqrt(dblSumme / intAnzahl.Sum());
        }

        [Fact]
        public void VerteilungFuerKurve()
        {
            IfvaBHDVerteilung theVerteilung = new BHDVerteilung();
            theVerteilung.SetBHDVerteilung(1, 30f, 30);
            float[] sngBHD = (float[])theVerteilung.GetBHDArray();
            int[] intAnzahl = (int[])theVerteilung.GetAnzahlArray();

            Assert.Equal(intKurve30, intAnzahl);
            // Curve 30 at mean 30 starts at 23.8 cm; with 18 classes at 1 cm steps, the last class
            // lies at 40.8 cm.
            Assert.Equal(23.8f, sngBHD[0], 0.001f);
            for (int i = 1; i < sngBHD.Length; i++)
            {
                Assert.Equal(1f, sngBHD[i] - sngBHD[i - 1], 0.001f);
            }
            // The class positions must reproduce the requested 30 cm as their quadratic mean,
            // within 0.01.
            Assert.Equal(30.0, QuadratischesMittel(sngBHD, intAnzahl), 0.01);
            // The ArrayList getters must hold the same values in the same order as the typed
            // arrays.
            Assert.Equal(sngBHD, theVerteilung.GetBHDArrayList().Cast<float>());
            Assert.Equal(intAnzahl, theVerteilung.GetAnzahlArrayList().Cast<int>());

            // The three-argument constructor must give the same result as calling SetBHDVerteilung
            // on an empty instance.
            BHDVerteilung theKonstruiert = new BHDVerteilung(1, 30f, 30);
            Assert.Equal(sngBHD, (float[])theKonstruiert.GetBHDArray());
            Assert.Equal(intAnzahl, (int[])theKonstruiert.GetAnzahlArray());

            // ein zweiter Aufruf ersetzt die Verteilung, auch nach Stufe
            theKonstruiert.SetBHDVerteilungMitStufeNr(1, 30f, 3);
            // Both getters now return curve 16 alone, so the second call replaces the previous
            // distribution rather than appending to it.
            Assert.Equal(intKurve16, (int[])theKonstruiert.GetAnzahlArray());
            Assert.Equal(intKurve16, theKonstruiert.GetAnzahlArrayList().Cast<int>());
        }

        [Fact]
        public void KlassenUnter7cmZaehlenAls7cm()
        {
            BHDVerteilung theVerteilung = new BHDVerteilung();
            theVerteilung.SetBHDVerteilung(1, 10f, 6);
            float[] sngBHD = (float[])theVerteilung.GetBHDArray();

            // Kurve 6 beginnt 38 cm unter dem Mittel: 35 Klassen liegen bei 7 cm und darunter
            Assert.All(sngBHD.Take(35), x => Assert.Equal(sngBHD[0], x));
            // Index 35 is the first class above the floor, so normal 1 cm spacing resumes there.
            Assert.Equal(1f, sngBHD[35] - sngBHD[34], 0.001f);
            // Collapsing low classes keeps every tree, so the counts still total 1000.
            Assert.Equal(1000, ((int[])theVerteilung.GetAnzahlArray()).Sum());
        }

        [Fact]
        public void VerteilungNachStufe()
        {
            BHDVerteilung theVerteilung = new BHDVerteilung();
            theVerteilung.SetBHDVerteilungMitStufeNr(1, 30f, 3);
            BHDVerteilung theKurve = new BHDVerteilung();
            theKurve.SetBHDVerteilung(1, 30f, 16);

            // At 30 cm, level 3 for species 1 must match curve 16 in both counts and diameters.
            Assert.Equal(intKurve16, (int[])theVerteilung.GetAnzahlArray());
            Assert.Equal((float[])theKurve.GetBHDArray(), (float[])theVerteilung.GetBHDArray());
        }

        [Fact]
        public void StufeNutztGerundetenBHDUndBaumart()
        {
            // BHD 30,6 cm wird auf 31 gerundet: Baumart 1, Stufe 3 ergibt dort Kurve 15 (37 Klassen), Baumart 3 Kurve 14 (41)
            BHDVerteilung theVerteilung = new BHDVerteilung();
            theVerteilung.SetBHDVerteilungMitStufeNr(1, 30.6f, 3);
            BHDVerteilung theBAh = new BHDVerteilung();
            theBAh.SetBHDVerteilungMitStufeNr(3, 30.6f, 3);

            // Rounding moves the lookup from 30 to 31 cm, where species 1 gives 37 classes instead
            // of the 33 at 30 cm, and species 3 gives 41.
            Assert.Equal(37, theVerteilung.GetStufenbreite);
            Assert.Equal(41, theBAh.GetStufenbreite);
        }

        [Fact]
        public void StufenbreiteIstAnzahlDerKlassen()
        {
            BHDVerteilung theVerteilung = new BHDVerteilung();
            theVerteilung.SetBHDVerteilungMitStufeNr(1, 30f, 3);
            Assert.Equal(33, theVerteilung.GetStufenbreite);
            // Stufenbreite is the number of classes, not a width in cm.
            Assert.Equal(theVerteilung.GetBHDArray().Length, theVerteilung.GetStufenbreite);

            Assert.Equal(18, new BHDVerteilung(1, 30f, 30).GetStufenbreite);
        }

        [Fact]
        public void EingabefehlerInFehlerliste()
        {
            BHDVerteilung theVerteilung = new BHDVerteilung();
            // Species 0 and mean 0 are both reported, as codes 1 then 2; curve 30 itself is valid
            // here.
            theVerteilung.SetBHDVerteilung(0, 0f, 30);

            clsHEerror[] theFehler = theVerteilung.GetFehlerliste.Cast<clsHEerror>().ToArray();
            Assert.Equal(new[] { 1, 2 }, theFehler.Select(x => x.ErrorCode));
            Assert.Equal("Baumartcode <= 0", theFehler[0].Text);
            Assert.Equal("mittlerer BHD <= 0", theFehler[1].Text);
            Assert.All(theFehler, x => Assert.Equal("libHEVerteilBHD.dll", x.SourceObject));
            Assert.All(theFehler, x => Assert.Equal("TestEingangsDatenOK", x.SourceRoutineName));
            // When validation fails, nothing is computed and the class count stays 0.
            Assert.Empty(theVerteilung.GetBHDArray());
            Assert.Equal(0, theVerteilung.GetStufenbreite);

            // Errors from the constructor do not block a later valid call on the same instance.
            BHDVerteilung theKonstruiert = new BHDVerteilung(0, 30f, 30);
            theKonstruiert.SetBHDVerteilung(1, 30f, 30);
            Assert.Equal(intKurve30, (int[])theKonstruiert.GetAnzahlArray());
        }

        /// <summary>
        /// The two cases sit just outside each bound of the valid range 1 to 5.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(6)]
        public void StufeAusserhalb1Bis5InFehlerliste(int StufeNrEngBreit)
        {
            BHDVerteilung theVerteilung = new BHDVerteilung();
            theVerteilung.SetBHDVerteilungMitStufeNr(1, 30f, StufeNrEngBreit);

            clsHEerror theFehler = Assert.IsType<clsHEerror>(Assert.Single(theVerteilung.GetFehlerliste));
            Assert.Equal(3, theFehler.ErrorCode);
            // The message ends with the rejected value as given.
            Assert.Equal("Code StufenNr(eng/breit) ausserhalb des gültigen Bereichs (1-5). Istwert = " + StufeNrEngBreit, theFehler.Text);
            Assert.Equal("TestStufeNrEngBreitOK", theFehler.SourceRoutineName);
            Assert.Empty(theVerteilung.GetBHDArray());
            Assert.Empty(theVerteilung.GetAnzahlArray());
        }

        [Fact]
        public void JederEingabefehlerWirdGemeldet()
        {
            BHDVerteilung theVerteilung = new BHDVerteilung();
            theVerteilung.SetBHDVerteilungMitStufeNr(0, -1f, 7);

            // Validation does not stop at the first error; all three codes appear in order.
            Assert.Equal(new[] { 1, 2, 3 }, theVerteilung.GetFehlerliste.Cast<clsHEerror>().Select(x => x.ErrorCode));
            Assert.Empty(theVerteilung.GetBHDArray());
        }
    }
}
