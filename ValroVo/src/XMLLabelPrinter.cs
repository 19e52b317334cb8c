/*
 * Persists the label printer's status to an XML file and loads it back into public fields that the
 * rest of the monitor reads and writes directly. The constructor stores the path and trace source,
 * sets defaults and calls Refresh, so a new instance reflects the file whenever it can be read.
 * CreateXMLAndSave builds the whole document from the current field values and overwrites the
 * file. Refresh reads each element by name and falls back to zero, empty or a minimum value when
 * one is absent. Both run inside lock(this), so one instance never saves and reloads at the same
 * time.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
namespace ValroVo
{
	/// <summary>
	/// xml file to hold label printer data
	/// </summary>
	class XMLLabelPrinter
	{
		public double lastPrintCyanPercent;
		public double lastPrintMagentaPercent;
		public double lastPrintYellowPercent;
		public double lastPrintBlackPercent;
		public double printHeadLifePercent;
		public uint printCounter;
		public uint lastPrintNumLabels;
		public UInt64 lastPrintCyanSpits;
		public UInt64 lastPrintMagentaSpits;
		public UInt64 lastPrintYellowSpits;
		public UInt64 lastPrintBlackSpits;
		public string lastPrintFile;
		public string printerName;
		public double savedCyanPercent;
		public double savedMagentaPercent;
		public double savedYellowPercent;
		public double savedBlackPercent;
		public System.Drawing.Point lastWindowLocation;
		public DateTime lastPrintUpdated;
		/// <summary>
		/// Path of the XML file, used both as the save target and as the read source.
		/// </summary>
		protected string labelPrinterFile;
		/// <summary>
		/// Holds the current document: Refresh loads into it, and CreateXMLAndSave replaces it with
		/// a new one on each save.
		/// </summary>
		System.Xml.XmlDocument xmlDoc;
		/// <summary>
		/// Receives Information events when saving fails or the stored window location cannot be
		/// converted.
		/// </summary>
		TraceSource trace;
		/// <summary>
		/// Defaults are set before Refresh, so a missing or unreadable file leaves them in place.
		/// Fields not set here (spit counts, head life, lastPrintUpdated, printerName,
		/// lastPrintFile) keep their type defaults of zero, DateTime.MinValue or null.
		/// </summary>
		public XMLLabelPrinter(string fileIn, TraceSource traceIn)
		{
			labelPrinterFile = fileIn;
			trace = traceIn;
			lastPrintCyanPercent = 0;
			lastPrintMagentaPercent = 0;
			lastPrintYellowPercent = 0;
			lastPrintBlackPercent = 0;
			savedCyanPercent = 0;
			savedMagentaPercent = 0;
			savedYellowPercent = 0;
			savedBlackPercent = 0;
			printCounter = 0;
			lastPrintNumLabels = 0;
			lastWindowLocation = System.Drawing.Point.Empty;
			xmlDoc = new XmlDocument();
			Refresh();
		}
		/// <summary>
		/// attempt to create an xml configuration file
		/// </summary>
		public bool CreateXMLAndSave()
		{
			// Starts from an empty document on every save, so the file holds exactly the elements
			// written below and nothing left over from an earlier load. Returns true when the file
			// was written, and false after tracing the exception. The new document is made under
			// the lock, so a save on another thread cannot swap it mid-build.
			lock(this)
			{
				xmlDoc = new XmlDocument();
				XmlDeclaration xmldecl;
				// The XML declaration must be the document's first child, ahead of the root
				// element.
				xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "no");
				// append declaration to the document
				xmlDoc.AppendChild(xmldecl);
				// create the root element
				XmlElement root;
				root = xmlDoc.CreateElement("LabelPrinter");
				xmlDoc.AppendChild(root);
				XmlElement subElement;

				// Refresh looks elements up by name, so the order they are written in here need
				// not match the order it reads them.
				subElement = xmlDoc.CreateElement("PrinterName");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(printerName));

				subElement = xmlDoc.CreateElement("LastPrintFile");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintFile));

				subElement = xmlDoc.CreateElement("LastPrintCyanPercent");
				root.AppendChild(subElement);
				// Numbers are written with the current culture and Refresh parses them with
				// Convert, which also uses the current culture; for example, 12.5 written under an
				// English culture is read back as 12.5.
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintCyanPercent.ToString()));
				subElement = xmlDoc.CreateElement("LastPrintMagentaPercent");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintMagentaPercent.ToString()));
				subElement = xmlDoc.CreateElement("LastPrintYellowPercent");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintYellowPercent.ToString()));
				subElement = xmlDoc.CreateElement("LastPrintBlackPercent");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintBlackPercent.ToString()));
				subElement = xmlDoc.CreateElement("PrintCounter");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(printCounter.ToString()));
				subElement = xmlDoc.CreateElement("PrintHeadLifeRemaining");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(printHeadLifePercent.ToString()));
				subElement = xmlDoc.CreateElement("SavedCyanPercent");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(savedCyanPercent.ToString()));
				subElement = xmlDoc.CreateElement("SavedMagentaPercent");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(savedMagentaPercent.ToString()));
				subElement = xmlDoc.CreateElement("SavedYellowPercent");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(savedYellowPercent.ToString()));
				subElement = xmlDoc.CreateElement("SavedBlackPercent");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(savedBlackPercent.ToString()));

				subElement = xmlDoc.CreateElement("LastPrintCyanSpits");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintCyanSpits.ToString()));
				subElement = xmlDoc.CreateElement("LastPrintMagentaSpits");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintMagentaSpits.ToString()));
				subElement = xmlDoc.CreateElement("LastPrintYellowSpits");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintYellowSpits.ToString()));
				subElement = xmlDoc.CreateElement("LastPrintBlackSpits");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintBlackSpits.ToString()));

				subElement = xmlDoc.CreateElement("LastPrintUpdated");
				root.AppendChild(subElement);
				// DateTime.ToString() writes the culture's general date and time, and Refresh
				// reads it back with Convert.ToDateTime; text it cannot parse becomes
				// DateTime.MinValue.
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintUpdated.ToString()));
				subElement = xmlDoc.CreateElement("LastPrintNumLabelsInJob");
				root.AppendChild(subElement);
				subElement.AppendChild(xmlDoc.CreateTextNode(lastPrintNumLabels.ToString()));
				subElement = xmlDoc.CreateElement("LastWindowLocation");
				root.AppendChild(subElement);
				// Point.ToString() gives text such as {X=120,Y=45}, which Refresh strips down
				// before converting.
				subElement.AppendChild(xmlDoc.CreateTextNode(lastWindowLocation.ToString()));
				// save it off
				try
				{
					// Overwrites any existing file at the path.
					xmlDoc.Save(labelPrinterFile);
				}
				catch(Exception ex)
				{
					// Failures such as a missing folder or denied access are only traced; the
					// caller learns of them through the false return.
					trace.TraceEvent(TraceEventType.Information, 1, "Exception saving labelprinter file " + ex.Message);
					trace.Flush();
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// refresh data from disk
		/// </summary>
		public void Refresh()
		{
			lock(this)
			{
				try
				{
					// FileShare.ReadWrite allows the file to be read while another handle has it
					// open for writing.
					using (FileStream file = new FileStream(labelPrinterFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						xmlDoc.Load(file);
					}
				}
				catch(Exception)
				{
					// A missing, locked or malformed file leaves every field at its current value,
					// so the constructor defaults or the last good load remain.
					return;
				}

				// Each element is looked up directly under the root, and an absent one resets its
				// field, unlike a failed load, which changes nothing. Text that does not parse as
				// the field's number type throws out of Refresh, leaving the fields read before it
				// already updated.
				XmlElement root = xmlDoc.DocumentElement;
				XmlNode node;
				node = root.SelectSingleNode("PrinterName");
				if(node != null)
					printerName = node.InnerText;
				else
					printerName = "";
				node = root.SelectSingleNode("LastPrintFile");
				if(node != null)
					lastPrintFile = node.InnerText;
				else
					lastPrintFile = "";
				node = root.SelectSingleNode("LastPrintCyanPercent");
				if(node != null)
					lastPrintCyanPercent = System.Convert.ToDouble(node.InnerText);
				else
					lastPrintCyanPercent = 0;
				node = root.SelectSingleNode("LastPrintMagentaPercent");
				if(node != null)
					lastPrintMagentaPercent = System.Convert.ToDouble(node.InnerText);
				else
					lastPrintMagentaPercent = 0;
				node = root.SelectSingleNode("LastPrintYellowPercent");
				if(node != null)
					lastPrintYellowPercent = System.Convert.ToDouble(node.InnerText);
				else
					lastPrintYellowPercent = 0;
				node = root.SelectSingleNode("LastPrintBlackPercent");
				if(node != null)
					lastPrintBlackPercent = System.Convert.ToDouble(node.InnerText);
				else
					lastPrintBlackPercent = 0;
				node = root.SelectSingleNode("PrintCounter");
				if(node != null)
					printCounter = System.Convert.ToUInt32(node.InnerText);
				else
					printCounter = 0;
				node = root.SelectSingleNode("PrintHeadLifeRemaining");
				if(node != null)
					printHeadLifePercent = System.Convert.ToDouble(node.InnerText);
				else
					printHeadLifePercent = 0;

				node = root.SelectSingleNode("SavedCyanPercent");
				if(node != null)
					savedCyanPercent = System.Convert.ToDouble(node.InnerText);
				else
					savedCyanPercent = 0;
				node = root.SelectSingleNode("SavedMagentaPercent");
				if(node != null)
					savedMagentaPercent = System.Convert.ToDouble(node.InnerText);
				else
					savedMagentaPercent = 0;
				node = root.SelectSingleNode("SavedYellowPercent");
				if(node != null)
					savedYellowPercent = System.Convert.ToDouble(node.InnerText);
				else
					savedYellowPercent = 0;
				node = root.SelectSingleNode("SavedBlackPercent");
				if(node != null)
					savedBlackPercent = System.Convert.ToDouble(node.InnerText);
				else
					savedBlackPercent = 0;
				node = root.SelectSingleNode("LastWindowLocation");
				if(node != null)
				{
					try
					{
						// convert string to desktop location
						string s;
						// Example: {X=120,Y=45} loses the equals signs, X, Y and braces to become
						// 120,45, which PointConverter turns into a Point.
						s = node.InnerText.Replace("=", string.Empty).Replace("X", string.Empty).Replace("Y", string.Empty).Replace("{", string.Empty).Replace("}", string.Empty);
						System.Drawing.PointConverter pconvert = new System.Drawing.PointConverter();
						lastWindowLocation = (System.Drawing.Point)pconvert.ConvertFromString(s);
					}
					catch(Exception ex)
					{
						// On a conversion failure, lastWindowLocation keeps its previous value
						// instead of being reset.
						trace.TraceEvent(TraceEventType.Information, 1, "Exception Converting window location " + ex.Message);
						trace.Flush();
					}
				}
				else
				{
					lastWindowLocation = System.Drawing.Point.Empty;
				}

				node = root.SelectSingleNode("LastPrintCyanSpits");
				if(node != null)
					lastPrintCyanSpits = System.Convert.ToUInt64(node.InnerText);
				else
					lastPrintCyanSpits = 0;
				node = root.SelectSingleNode("LastPrintMagentaSpits");
				if(node != null)
					lastPrintMagentaSpits = System.Convert.ToUInt64(node.InnerText);
				else
					lastPrintMagentaSpits = 0;
				node = root.SelectSingleNode("LastPrintYellowSpits");
				if(node != null)
					lastPrintYellowSpits = System.Convert.ToUInt64(node.InnerText);
				else
					lastPrintYellowSpits = 0;
				node = root.SelectSingleNode("LastPrintBlackSpits");
				if(node != null)
					lastPrintBlackSpits = System.Convert.ToUInt64(node.InnerText);
				else
					lastPrintBlackSpits = 0;

				node = root.SelectSingleNode("LastPrintNumLabelsInJob");
				if(node != null)
					lastPrintNumLabels = System.Convert.ToUInt32(node.InnerText);
				else
					lastPrintNumLabels = 0;
				node = root.SelectSingleNode("LastPrintUpdated");
				if(node != null)
					try
					{
						lastPrintUpdated = System.Convert.ToDateTime(node.InnerText);
					}
					catch
					{
						// Unparseable date text falls back to DateTime.MinValue instead of
						// throwing, unlike the numeric elements above.
						lastPrintUpdated = DateTime.MinValue;
					}
				else
					lastPrintUpdated = DateTime.MinValue;
			}
		}
	}
}
