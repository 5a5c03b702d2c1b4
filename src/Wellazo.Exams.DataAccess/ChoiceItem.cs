/*
 * Turns XML byte content into a choice with an ordered list of items, each an integer Id attribute
 * plus its text. ParseFrom decodes the bytes to a string, then reads it with DTDs prohibited and
 * no resolver.
 */
namespace Wellazo.Exams.DataAccess
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    [XmlRoot("choice")]
    public class ChoiceItem
    {
        [XmlArrayItem("it"), XmlArray("items")]
        public List<Item> Items { get; set; }

        public static ChoiceItem ParseFrom(byte[] contents)
        {
            var ser = new XmlSerializer(typeof(ChoiceItem));
            // Decoding uses the platform default encoding, so the XML's own encoding declaration
            // does not govern this step.
            var contentsString = Encoding.Default.GetString(contents);
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (var reader = XmlReader.Create(new StringReader(contentsString), settings))
            {
                // Malformed XML makes Deserialize throw rather than return null.
                return ser.Deserialize(reader) as ChoiceItem;
            }
        }

        public ChoiceItem()
        {
            // Starting with an empty list means a document without an items element yields no
            // items rather than null.
            Items = new List<Item>();
        }

        public class Item
        {
            [XmlAttribute("Id", DataType = "int")]
            public int Id { get; set; }

            [XmlText()]
            public string Content { get; set; }
        }
    }
}
