/*
 * Tests the XML shapes without a database: parsing choice items from raw bytes, refusing bad
 * input, and an XmlSerializer round trip of PaperXml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;

namespace Wellazo.Exams.DataAccess.Tests
{
    public class XmlTests
    {
        [Fact]
        public void ParsesChoiceItems()
        {
            // Items come from the it elements under items, with the Id attribute read as a number
            // and the element text as Content.
            var choice = ChoiceItem.ParseFrom(Encoding.Default.GetBytes("<choice><items><it Id=\"1\">four</it><it Id=\"2\">five</it></items></choice>"));

            Assert.Equal(new[] { (1, "four"), (2, "five") }, choice.Items.Select(o => (o.Id, o.Content)));
        }

        [Theory]
        [InlineData("<choice><items><it Id=\"1\">four</items></choice>")]
        [InlineData("<!DOCTYPE choice [<!ENTITY four \"4\">]><choice><items><it Id=\"1\">&four;</it></items></choice>")]
        public void RefusesMalformedChoiceItemsAndDtds(string xml)
        {
            // The first input has an unclosed it element; the second is well formed but declares
            // an entity in a DTD, so it must be refused because of the DTD. Both must throw
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => ChoiceItem.ParseFrom(Encoding.Default.GetBytes(xml)));
        }

        [Fact]
        public void WritesAndReadsPaperXml()
        {
            var id = Guid.NewGuid();
            var paper = new PaperXml();
            paper.QuestionTypes.Add(new PaperXml.QuestionTypeXml
            {
                Name = "Choice",
                Id = id,
                Questions = new List<PaperXml.QuestionTypeXml.Question> { new PaperXml.QuestionTypeXml.Question { Id = id, Score = 2, Mark = true, Answer = "A" } },
            });
            var serializer = new XmlSerializer(typeof(PaperXml));
            var writer = new StringWriter();
            serializer.Serialize(writer, paper);

            // The root element is named paper, so PaperXml's XML root name differs from its type
            // name.
            Assert.Equal("paper", XDocument.Parse(writer.ToString()).Root.Name);
            var read = (PaperXml)serializer.Deserialize(new StringReader(writer.ToString()));
            var type = Assert.Single(read.QuestionTypes);
            var question = Assert.Single(type.Questions);
            Assert.Equal(("Choice", id), (type.Name, type.Id));
            // The question reuses the type's Guid, so both Ids are checked against one value.
            Assert.Equal((id, 2, true, "A"), (question.Id, question.Score, question.Mark, question.Answer));
        }
    }
}
