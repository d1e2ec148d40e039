/*
 * Holds document properties as string keys mapped to string values.
 */
using System.Collections.Generic;

namespace JalteRen.PrinterHelper
{
	public class DocumentProperties : Dictionary<string, string>
	{
		public DocumentProperties() : base()
		{
		}
	}
}
