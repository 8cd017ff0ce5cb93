/*
 * Builds a small XML book record as a string, then parses it into an in-memory XmlDocument tree.
 */
using System.Xml;
class PremierProgramme
{
	public static void Main ()
	{
		// *******************************
		// XML DOC
		// *******************************
		// Construction avec une chaine de caractère 
		string xmlTxt = 
		 "<?xml version='1.0' encoding='UTF-8' standalone='yes' ?>\r\n" +
		 "<livre>\r\n" +
		 "  <auteur>Paul MARTIN</auteur>\r\n"+
		 "  <taille>600</taille>\r\n" +
		 "  <editeur>Micro Application</editeur>\r\n"+
		 "  <titre>Le langage C#</titre>\r\n"+
		 "</livre>";
		 XmlDocument doc = new XmlDocument();
		 // LoadXml parses the string and throws XmlException if the markup is not well-formed.
		 doc.LoadXml(xmlTxt);
	}
}
