/*
 * Draws a barcode of one of five kinds (EAN-13, EAN-8, UPC-A, ISBN or Code 39) from text, and
 * stores its settings in XML. DoPrint picks the text and passes it to the wrapper for the chosen
 * kind. The wrapper's encoder turns the text into a string of '1'/'0' modules, and printBarcode
 * fills a black bar for each '1' and writes the text below. The encoders take the text by ref, so
 * an added check digit or ISBN prefix also appears in the printed caption. A rejected length or an
 * unknown Code 39 character gives an empty module string, and then nothing is drawn.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.Globalization;

namespace JalteRen.PrinterHelper {
	public class BarcodePrintObject : PrintObject {
		public BarcodeType BarcodeType { get; set; }
		public bool Code39AllowExtended { get; set; }

		/// <summary>
		/// An empty PropertyName makes DoPrint use Text unchanged.
		/// </summary>
		public BarcodePrintObject() {
			BarcodeType = BarcodeType.EAN13;
			Code39AllowExtended = false;
			PropertyName = "";
		}

		/// <summary>
		/// Chooses the text to encode, then sends it to the encoder that matches BarcodeType.
		/// </summary>
		protected override void DoPrint(Graphics g, bool printMode = false, PageInfo pi = null)
		{
			string displayText = Text;
			// A value from the document properties replaces Text only while printing with page
			// info whose property map holds PropertyName. A design-time draw always shows Text.
			if (printMode == true && pi != null && pi.DocumentProperties != null)
			{
				if (string.IsNullOrEmpty(PropertyName) == false)
				{
					if (pi.DocumentProperties.ContainsKey(PropertyName) == true)
					{
						displayText = pi.DocumentProperties[PropertyName];
					}
				}
			}
			// The switch has no default, so a BarcodeType that is not listed here draws nothing.
			switch (BarcodeType) {
				case BarcodeType.EAN13:
					EAN13(displayText, g, printMode);
					break;
				case BarcodeType.EAN8:
					EAN8(displayText, g, printMode);
					break;
				case BarcodeType.UPCA:
					UPCA(displayText, g, printMode);
					break;
				case BarcodeType.ISBN:
					ISBN(displayText, g, printMode);
					break;
				case BarcodeType.Code39:
					Code39(displayText, g, printMode);
					break;
			}
		}



		#region EAN13 functions


		private void EAN13( string displayText, Graphics g, bool printMode = false) {
			// encodeEAN13 may append a check digit to displayText, so the updated text is what
			// printBarcode writes under the bars.
			var bc = encodeEAN13(ref displayText);
			printBarcode(bc, displayText, g, printMode);
		}
		private void EAN8(string displayText, Graphics g, bool printMode = false)
		{
			var bc = encodeEAN8(ref displayText);
			printBarcode(bc, displayText, g, printMode);
		}
		private void UPCA(string displayText, Graphics g, bool printMode = false)
		{
			var bc = encodeUPCA(ref displayText);
			printBarcode(bc, displayText, g, printMode);
		}
		private void ISBN(string displayText, Graphics g, bool printMode = false)
		{
			var bc = encodeISBN(ref displayText);
			printBarcode(bc, displayText, g, printMode);
		}
		private void Code39(string displayText, Graphics g, bool printMode = false)
		{
			var bc = encodeCode39(ref displayText);
			printBarcode(bc, displayText, g, printMode);
		}
		/// <summary>
		/// Builds the 95-module pattern: "101" start guard, 42 modules for digits 1 to 6, "01010"
		/// middle guard, 42 modules for digits 7 to 12, and "101" end guard. Null or empty text
		/// returns "". A non-digit character makes int.Parse throw.
		/// </summary>
		private string encodeEAN13(ref string displayText) {
			if (string.IsNullOrEmpty(displayText)) return "";
			// Twelve digits get a computed check digit. Any length other than 13 after that is
			// rejected, and a thirteenth digit that was supplied is used without being checked.
			if (displayText.Length == 12) displayText = CheckDigitEAN13(displayText);
			if (displayText.Length != 13) return "";

			// Codl holds the odd-parity set and Codg the even-parity set; Codm picks between them
			// per digit ('a' takes Codl, 'b' takes Codg).
			string[] Codl = {"0001101","0011001","0010011","0111101","0100011","0110001","0101111","0111011","0110111","0001011"};
			string[] Codg = {"0100111","0110011","0011011","0100001","0011101","0111001","0000101","0010001","0001001","0010111"};
			string[] Codr = {"1110010","1100110","1101100","1000010","1011100","1001110","1010000","1000100","1001000","1110100"};			
			string[] Codm = {"aaaaaa","aababb","aabbab","aabbba","abaabb","abbaab","abbbaa","ababab","ababba","abbaba"};
			string parity, strout;int i;

			// The first digit is never drawn as bars. It only chooses the parity pattern for the
			// next six digits; for example, a leading 4 selects "abaabb".
			parity = Codm[int.Parse(displayText[0].ToString(CultureInfo.InvariantCulture))];
			strout = "101";
			for (i = 0; i < 6; i++) {
				if (parity[i] == 'a') { strout += Codl[int.Parse(displayText[i + 1].ToString(CultureInfo.InvariantCulture))]; }
				if (parity[i] == 'b') { strout += Codg[int.Parse(displayText[i + 1].ToString(CultureInfo.InvariantCulture))]; }					
			}
			strout += "01010";
			i = 1;
		    // i runs from 1 to 5, so displayText[i++ + 6] reads indices 7 to 11. Index 12 is added
		    // separately below.
		    while (i <= 5) {
				strout += Codr[int.Parse(displayText[i++ + 6].ToString(CultureInfo.InvariantCulture))];
			}
		    strout += Codr[int.Parse(displayText[displayText.Length - 1].ToString(CultureInfo.InvariantCulture))];
			strout += "101";
			return strout;
		}
		/// <summary>
		/// Weights alternate 1,3 from the left; the check digit brings the sum to a multiple of 10.
		/// Example: 400638133393 sums to 89, giving check digit 1.
		/// </summary>
		private string CheckDigitEAN13(string displayText) {
		    // Only the first 12 characters count, so anything after them is replaced by the
		    // computed digit.
		    var temp = displayText.Substring(0, 12);
		    int total1 = 0, total2 = 0;
			
			for (var i = 0; i < temp.Length; i++) {
			    if (i % 2 == 0) { total2 += int.Parse(temp.Substring(i, 1)); }
			    else { total1 += int.Parse(temp.Substring(i, 1)) * 3; }
			}
		    var total = total1 + total2;
			var check = total % 10;
			check = 10 - check;
			// A sum that is already a multiple of 10 gives 10 - 0 = 10, which must become 0 to
			// stay one digit.
			if (check == 10) check = 0;
			return temp + check.ToString(CultureInfo.InvariantCulture)[0];
		}
		/// <summary>
		/// An empty module string means the encoder rejected the text, so nothing is drawn, not
		/// even the caption.
		/// </summary>
		private void printBarcode(string modules, string displayText, Graphics g, bool printMode = false) {
			if (string.IsNullOrEmpty(modules)) return;

			var displayRect = DisplayRectangleX(printMode);

			var totalSize = g.MeasureString(displayText, Font);

			// The bars fill the display rectangle inside the padding. The height of one line of
			// the caption is kept free at the bottom for the text.
			var barArea = new Rectangle(displayRect.X + Padding.Left, displayRect.Y + Padding.Top, displayRect.Width - Padding.Horizontal, (int)(displayRect.Height - Padding.Vertical - totalSize.Height));

			int len = modules.Length;
			// The module width is a float, so the bars stretch to the full width. For example, 190
			// pixels over 95 modules gives 2 pixels per module.
			var w = (float)barArea.Width/len;
			var x1 = barArea.X;
			var y1 = barArea.Y;
			var h = barArea.Height;

			for (var i = 0; i < len; i++) {
				if (modules[i] == '1') {
					// Bars always use a black brush. ForeColor applies only to the caption.
					g.FillRectangle(Brushes.Black, x1 + i * w, y1, w, h);
				}
			}

			using (var b = new SolidBrush(ForeColor))
			{
				// The caption is centred under the bars by subtracting half its measured width
				// from the bar area's midpoint.
				g.DrawString(displayText, Font, b, barArea.X + barArea.Width / 2.0f - totalSize.Width / 2.0f, barArea.Y + barArea.Height);
			}
		}
		#endregion

		#region EAN8 functions
		/// <summary>
		/// Seven digits get a check digit appended, and any final length other than 8 is rejected.
		/// Digits 0 to 3 use the left table and digits 4 to 7 the right table, giving 3 + 28 + 5 +
		/// 28 + 3 = 67 modules.
		/// </summary>
		private string encodeEAN8(ref string displayText) {
			if (displayText.Length == 7) displayText = checkDigitEAN8(displayText);
			if (displayText.Length != 8) return "";

			string[] Codl = {"0001101","0011001","0010011","0111101","0100011","0110001","0101111","0111011","0110111","0001011"};
			string[] Codr = {"1110010","1100110","1101100","1000010","1011100","1001110","1010000","1000100","1001000","1110100"};

			string strout = "101";
			var i = 0;
		    while (i < displayText.Length/2) {
				strout += Codl[int.Parse(displayText[i].ToString(CultureInfo.InvariantCulture))];i++;
			}

			strout += "01010";
			var j = displayText.Length/2;
		    while (j < displayText.Length) {
				strout += Codr[int.Parse(displayText[j].ToString(CultureInfo.InvariantCulture))];j++;
			}

			strout += "101";
			return strout;
	}
		/// <summary>
		/// Digits at even indices are weighted 3 and odd indices 1. For example, "5512345" gives
		/// (5+1+3+5)*3 + (5+2+4) = 53, so the check is 10 - 3 = 7 and the result is "55123457". Any
		/// length other than 7 is returned unchanged.
		/// </summary>
		private string checkDigitEAN8(string displayText) {
			if (displayText.Length == 7) {
				int total1 = 0;int total2 = 0;
				for (var i = 0; i <= 6; i += 2) {total2 += int.Parse(displayText.Substring(i, 1)) * 3;}
				for (var i = 1; i <= 5; i += 2) {total1 += int.Parse(displayText.Substring(i, 1));}
				var total = total1 + total2;
				var check = total % 10;
				check = 10 - check;
				if (check == 10) check = 0;
				displayText = displayText + check.ToString(CultureInfo.InvariantCulture);
			}
			return displayText;
		}
		#endregion



		#region UPC-A functions
		/// <summary>
		/// Eleven digits get a check digit appended, and the result must be 12 digits. Digits 0 to
		/// 5 use the left table and 6 to 11 the right table, giving 95 modules like EAN-13 but
		/// without a parity digit.
		/// </summary>
		private string encodeUPCA(ref string displayText) {
			if (displayText.Length == 11) displayText = checkDigitUPCA(displayText);
			if (displayText.Length != 12) return "";

			string[] Codl = {"0001101","0011001","0010011","0111101","0100011","0110001","0101111","0111011","0110111","0001011"};
			string[] Codr = {"1110010","1100110","1101100","1000010","1011100","1001110","1010000","1000100","1001000","1110100"};
			var strout = "101";
			// Digit 0 is encoded first. The loop then adds digits 1 to 5, making six on the left
			// side.
			strout += Codl[int.Parse(displayText[0].ToString(CultureInfo.InvariantCulture))];
			var i = 0;
		    while (i < 5) {
				strout += Codl[int.Parse(displayText[i + 1].ToString(CultureInfo.InvariantCulture))];i++;
			}
			strout += "01010";
			i = 0;
		    while (i < 5) {
				// The loop covers indices 6 to 10, and the next line adds the check digit at index
				// 11.
				strout += Codr[int.Parse(displayText[i++ + 6].ToString(CultureInfo.InvariantCulture))];
			}
			strout += Codr[int.Parse(displayText[displayText.Length - 1].ToString(CultureInfo.InvariantCulture))];
			strout += "101";
		    return strout;
		}
		/// <summary>
		/// Even indices are weighted 3 here, the reverse of EAN-13. For example, "03600029145"
		/// gives (0+6+0+2+1+5)*3 + (3+0+0+9+4) = 58, so the check is 2 and the result is
		/// "036000291452".
		/// </summary>
		private string checkDigitUPCA(string displayText) {
		    var temp = displayText.Substring(0, 11);
		    int total1 = 0, total2 = 0;
			for (var i = 0; i < temp.Length; i++) {
				if (i % 2 == 0) { total2 += int.Parse(temp.Substring(i, 1)) * 3; }
				else { total1 += int.Parse(temp.Substring(i, 1)); }
			}
		    var total = total1 + total2;
			var check = total % 10;
			check = 10 - check;
			if (check == 10) check = 0;
			return temp + check.ToString(CultureInfo.InvariantCulture)[0];
		}

		#endregion


		#region ISBN functions
		/// <summary>
		/// Turns ISBN text into EAN-13 input. A 10-character ISBN loses its last character and gets
		/// "978" in front, so "0306406152" becomes "978030640615", and encodeEAN13 then appends 7.
		/// </summary>
		private string encodeISBN(ref string displayText) {
			if (string.IsNullOrEmpty(displayText)) return "";
			
			if (displayText.Length == 10) {
				displayText = displayText.Remove(9, 1);
				displayText = "978" + displayText;
			} else if (displayText.Length == 9) {
				displayText = "978" + displayText;
			} else if (displayText.Length == 12 || displayText.Length == 13) {
				// Twelve- or thirteen-character input is accepted only with the "978" prefix.
				// Other prefixes and all other lengths return "".
				if (!displayText.StartsWith("978", false, CultureInfo.InvariantCulture)) return "";
			} else {
				return "";
			}
			return encodeEAN13(ref displayText);
		}

		#endregion


		#region Code39 functions



		/// <summary>
		/// Brackets the text with '*' start and stop characters and, if allowed, expands extended
		/// characters. It then joins each character's pattern with a single "0" gap.
		/// </summary>
		string encodeCode39(ref string displayText) {
			Hashtable c39 = code39_Init();
			Hashtable exC39 = code39_InitExtended();
			// Any '*' in the text is removed, so the only '*' characters are the two added here.
			var str2 = "*" + displayText.Replace("*","") + "*";
		    if (Code39AllowExtended) { InsertExtendedCharsIfNeeded(c39, exC39, ref str2);}
			
			string res = "";
			foreach (char c in str2) {
				// A character missing from the base table gives a null lookup, so ToString throws.
				// The catch turns this into an empty result, and nothing is printed.
				try {
					res = res + c39[c].ToString();
					res = res + "0";
				} catch {
					res = "";
					break;
				}
			}
			if (!string.IsNullOrEmpty(res)) {
				// Removes the gap added after the final '*'.
				res = res.Substring(0, res.Length - 1);
			}
			return res;
		}
		/// <summary>
		/// Keys are char values, and each value is 12 modules long. The table includes '*' for the
		/// start and stop characters.
		/// </summary>
		Hashtable code39_Init() {
			var hashTable = new Hashtable();
			hashTable.Add('0', "101001101101");
			hashTable.Add('1', "110100101011");
			hashTable.Add('2', "101100101011");
			hashTable.Add('3', "110110010101");
			hashTable.Add('4', "101001101011");
			hashTable.Add('5', "110100110101");
			hashTable.Add('6', "101100110101");
			hashTable.Add('7', "101001011011");
			hashTable.Add('8', "110100101101");
			hashTable.Add('9', "101100101101");
			hashTable.Add('A', "110101001011");
			hashTable.Add('B', "101101001011");
			hashTable.Add('C', "110110100101");
			hashTable.Add('D', "101011001011");
			hashTable.Add('E', "110101100101");
			hashTable.Add('F', "101101100101");
			hashTable.Add('G', "101010011011");
			hashTable.Add('H', "110101001101");
			hashTable.Add('I', "101101001101");
			hashTable.Add('J', "101011001101");
			hashTable.Add('K', "110101010011");
			hashTable.Add('L', "101101010011");
			hashTable.Add('M', "110110101001");
			hashTable.Add('N', "101011010011");
			hashTable.Add('O', "110101101001");
			hashTable.Add('P', "101101101001");
			hashTable.Add('Q', "101010110011");
			hashTable.Add('R', "110101011001");
			hashTable.Add('S', "101101011001");
			hashTable.Add('T', "101011011001");
			hashTable.Add('U', "110010101011");
			hashTable.Add('V', "100110101011");
			hashTable.Add('W', "110011010101");
			hashTable.Add('X', "100101101011");
			hashTable.Add('Y', "110010110101");
			hashTable.Add('Z', "100110110101");
			hashTable.Add('-', "100101011011");
			hashTable.Add('.', "110010101101");
			hashTable.Add(' ', "100110101101");
			hashTable.Add('$', "100100100101");
			hashTable.Add('/', "100100101001");
			hashTable.Add('+', "100101001001");
			hashTable.Add('%', "101001001001");
			hashTable.Add('*', "100101101101");
			return hashTable;
		}

		/// <summary>
		/// Keys are one-character strings, not chars. Each value is a pair of characters that are
		/// both keys in the base table, so the expanded text can be encoded.
		/// </summary>
		Hashtable code39_InitExtended() {
			var hashTable = new Hashtable();
			hashTable.Add(Convert.ToChar(0).ToString(CultureInfo.InvariantCulture), "%U");
			hashTable.Add(Convert.ToChar(1).ToString(CultureInfo.InvariantCulture), "$A");
			hashTable.Add(Convert.ToChar(2).ToString(CultureInfo.InvariantCulture), "$B");
			hashTable.Add(Convert.ToChar(3).ToString(CultureInfo.InvariantCulture), "$C");
			hashTable.Add(Convert.ToChar(4).ToString(CultureInfo.InvariantCulture), "$D");
			hashTable.Add(Convert.ToChar(5).ToString(CultureInfo.InvariantCulture), "$E");
			hashTable.Add(Convert.ToChar(6).ToString(CultureInfo.InvariantCulture), "$F");
			hashTable.Add(Convert.ToChar(7).ToString(CultureInfo.InvariantCulture), "$G");
			hashTable.Add(Convert.ToChar(8).ToString(CultureInfo.InvariantCulture), "$H");
			hashTable.Add(Convert.ToChar(9).ToString(CultureInfo.InvariantCulture), "$I");
			hashTable.Add(Convert.ToChar(10).ToString(CultureInfo.InvariantCulture), "$J");
			hashTable.Add(Convert.ToChar(11).ToString(CultureInfo.InvariantCulture), "$K");
			hashTable.Add(Convert.ToChar(12).ToString(CultureInfo.InvariantCulture), "$L");
			hashTable.Add(Convert.ToChar(13).ToString(CultureInfo.InvariantCulture), "$M");
			hashTable.Add(Convert.ToChar(14).ToString(CultureInfo.InvariantCulture), "$N");
			hashTable.Add(Convert.ToChar(15).ToString(CultureInfo.InvariantCulture), "$O");
			hashTable.Add(Convert.ToChar(16).ToString(CultureInfo.InvariantCulture), "$P");
			hashTable.Add(Convert.ToChar(17).ToString(CultureInfo.InvariantCulture), "$Q");
			hashTable.Add(Convert.ToChar(18).ToString(CultureInfo.InvariantCulture), "$R");
			hashTable.Add(Convert.ToChar(19).ToString(CultureInfo.InvariantCulture), "$S");
			hashTable.Add(Convert.ToChar(20).ToString(CultureInfo.InvariantCulture), "$T");
			hashTable.Add(Convert.ToChar(21).ToString(CultureInfo.InvariantCulture), "$U");
			hashTable.Add(Convert.ToChar(22).ToString(CultureInfo.InvariantCulture), "$V");
			hashTable.Add(Convert.ToChar(23).ToString(CultureInfo.InvariantCulture), "$W");
			hashTable.Add(Convert.ToChar(24).ToString(CultureInfo.InvariantCulture), "$X");
			hashTable.Add(Convert.ToChar(25).ToString(CultureInfo.InvariantCulture), "$Y");
			hashTable.Add(Convert.ToChar(26).ToString(CultureInfo.InvariantCulture), "$Z");
			hashTable.Add(Convert.ToChar(27).ToString(CultureInfo.InvariantCulture), "%A");
			hashTable.Add(Convert.ToChar(28).ToString(CultureInfo.InvariantCulture), "%B");
			hashTable.Add(Convert.ToChar(29).ToString(CultureInfo.InvariantCulture), "%C");
			hashTable.Add(Convert.ToChar(30).ToString(CultureInfo.InvariantCulture), "%D");
			hashTable.Add(Convert.ToChar(31).ToString(CultureInfo.InvariantCulture), "%E");
			hashTable.Add("!", "/A");
			hashTable.Add("\"", "/B");
			hashTable.Add("#", "/C");
			hashTable.Add("$", "/D");
			hashTable.Add("%", "/E");
			hashTable.Add("&", "/F");
			hashTable.Add("'", "/G");
			hashTable.Add("(", "/H");
			hashTable.Add(")", "/I");
			hashTable.Add("*", "/J");
			hashTable.Add("+", "/K");
			hashTable.Add(",", "/L");
			hashTable.Add("/", "/O");
			hashTable.Add(":", "/Z");
			hashTable.Add(";", "%F");
			hashTable.Add("<", "%G");
			hashTable.Add("=", "%H");
			hashTable.Add(">", "%I");
			hashTable.Add("?", "%J");
			hashTable.Add("[", "%K");
			hashTable.Add(@"\", "%L");
			hashTable.Add("]", "%M");
			hashTable.Add("^", "%N");
			hashTable.Add("_", "%O");
			hashTable.Add("{", "%P");
			hashTable.Add("|", "%Q");
			hashTable.Add("}", "%R");
			hashTable.Add("~", "%S");
			hashTable.Add("`", "%W");
			hashTable.Add("@", "%V");
			hashTable.Add("a", "+A");
			hashTable.Add("b", "+B");
			hashTable.Add("c", "+C");
			hashTable.Add("d", "+D");
			hashTable.Add("e", "+E");
			hashTable.Add("f", "+F");
			hashTable.Add("g", "+G");
			hashTable.Add("h", "+H");
			hashTable.Add("i", "+I");
			hashTable.Add("j", "+J");
			hashTable.Add("k", "+K");
			hashTable.Add("l", "+L");
			hashTable.Add("m", "+M");
			hashTable.Add("n", "+N");
			hashTable.Add("o", "+O");
			hashTable.Add("p", "+P");
			hashTable.Add("q", "+Q");
			hashTable.Add("r", "+R");
			hashTable.Add("s", "+S");
			hashTable.Add("t", "+T");
			hashTable.Add("u", "+U");
			hashTable.Add("v", "+V");
			hashTable.Add("w", "+W");
			hashTable.Add("x", "+X");
			hashTable.Add("y", "+Y");
			hashTable.Add("z", "+Z");
			hashTable.Add(Convert.ToChar(127).ToString(CultureInfo.InvariantCulture), "%T");
			return hashTable;
		}

		/// <summary>
		/// Keeps the characters that the base table already encodes and replaces every other
		/// character with its two-character sequence. For example, 'a' becomes "+A".
		/// </summary>
		void InsertExtendedCharsIfNeeded(Hashtable C39_Code, Hashtable ExtC39_Translation, ref string FormattedData) {
			var temp = "";
			foreach (char c in FormattedData) {
				if (C39_Code.ContainsKey(c)) {
                    temp = temp + c;
				} else {
                    // The lookup uses a string key because the extended table is keyed by strings,
                    // while the base table is keyed by chars.
                    var ecd = ExtC39_Translation[c.ToString(CultureInfo.InvariantCulture)];
                    temp = temp + ecd.ToString();
				}
			}
			FormattedData = temp;
		}

		#endregion

		/// <summary>
		/// Saves BarcodeType by its enum name and the extended flag as "True" or "False" in a
		/// "Barcode" child element.
		/// </summary>
		protected override void SerializeLocalDataToXml(ref XmlDocument xmldoc, ref XmlElement rootElement) {
			var child = xmldoc.CreateElement("Barcode");
			child.SetAttribute("type", BarcodeType.ToString());
			child.SetAttribute("code39extended", Code39AllowExtended.ToString(CultureInfo.InvariantCulture));
			rootElement.AppendChild(child);
		}

		/// <summary>
		/// Reads the first "Barcode" element written by SerializeLocalDataToXml. Enum.Parse matches
		/// the type name case-sensitively.
		/// </summary>
		protected override void DeserializeLocalDataFromXml(ref XmlDocument xmldoc, ref XmlElement rootElement) {
			var nl = rootElement.GetElementsByTagName("Barcode");
			var e = (XmlElement)nl[0];
			BarcodeType = (BarcodeType)System.Enum.Parse(typeof(BarcodeType), e.GetAttribute("type"));
			Code39AllowExtended = System.Convert.ToBoolean(e.GetAttribute("code39extended"), CultureInfo.InvariantCulture);
		}
	}
}
