/*
 * Holds an error record as plain mutable data: a numeric code, message text, source object name
 * and routine name, each exposed through a get/set property with no validation.
 */
using System;

namespace libHEVerteilBHD
{
	public class clsHEerror
	{
		#region Attribute
		/// <summary>
		/// Stays zero until set, and the string fields stay null until set.
		/// </summary>
		private Int32 intErrorCode;
		private string strErrorText;
		private string strSource;
		private string strRoutineName;

		#endregion Attribute

		#region Public PropertyFunctions
		public Int32 ErrorCode
		{
			get
			{
				return intErrorCode;
			}
			set
			{
				intErrorCode= value;
			}
		}
		public string Text
		{
			get
			{
				return strErrorText;
			}
			set
			{
				strErrorText = value;
			}
		}
		public string SourceObject
		{
			get
			{
				return strSource;
			}
			set
			{
				strSource = value;
			}
		}
		public string SourceRoutineName
		{
			get
			{
				return strRoutineName;
			}
			set
			{
				strRoutineName = value;
			}
		}
		#endregion
	}	

}
