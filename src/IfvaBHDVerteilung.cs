/*
 * Declares setting a distribution from a centimetre value plus a curve or step number, and reading
 * it back as arrays or lists.
 */
using System;
using System.Collections;

namespace libHEVerteilBHD
{
	public interface IfvaBHDVerteilung
	{	
		void SetBHDVerteilung(int ba, float mittBhd_cm, int KurveNr); 	
		void SetBHDVerteilungMitStufeNr(int ba, float mittBhd_cm, int  StufeNrEngBreit);  
		Array GetBHDArray();
		Array GetAnzahlArray();
		ArrayList GetBHDArrayList();
		ArrayList GetAnzahlArrayList();
	}	
}
