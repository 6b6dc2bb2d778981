/*
 * Reads a species code, a mean diameter and a narrow/broad level from the command line. It builds
 * a distribution by level and prints each diameter class with its count, then the class count and
 * any collected errors.
 */
using System;
using System.Globalization;
using libHEVerteilBHD;

// Beispiel: BHD-Verteilung fuer Baumart, mittleren BHD (cm) und Stufe eng/breit (1-5)
// Aufruf: dotnet run --project example -- 1 30 3
internal static class Beispiel
{
    private static void Main(string[] args)
    {
        BHDVerteilung theVerteilung = new BHDVerteilung();
        // Parsing the mean with the invariant culture makes "30.5" valid on any locale; missing or
        // non-numeric arguments throw before anything is printed.
        theVerteilung.SetBHDVerteilungMitStufeNr(int.Parse(args[0]),
                float.Parse(args[1], CultureInfo.InvariantCulture), int.Parse(args[2]));

        float[] sngBHD = (float[])theVerteilung.GetBHDArray();
        int[] intAnzahl = (int[])theVerteilung.GetAnzahlArray();
        for (int i = 0; i < sngBHD.Length; i++)
        {
            Console.WriteLine(sngBHD[i].ToString(CultureInfo.InvariantCulture) + " cm: " + intAnzahl[i]);
        }
        Console.WriteLine("BHD-Klassen: " + theVerteilung.GetStufenbreite);
        foreach (clsHEerror theError in theVerteilung.GetFehlerliste)
        {
            Console.WriteLine("Fehler " + theError.ErrorCode + ": " + theError.Text);
        }
    }
}
