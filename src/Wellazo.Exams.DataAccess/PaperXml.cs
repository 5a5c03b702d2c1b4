/*
 * XmlSerializer shape of a paper: the <paper> root wraps a <questionType> element whose
 * QuestionTypeXml items each carry name and id attributes and a <question> element of Question
 * items with id, score, mark and answer attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using Wellazo.Data.Entity.Core;

namespace Wellazo.Exams.DataAccess
{
    [XmlRoot("paper")]
    public class PaperXml
    {
        /// <summary>
        /// 试题集合
        /// </summary>
        [XmlArray("questionType", IsNullable = false)]
        public List<QuestionTypeXml> QuestionTypes { set; get; }
        public PaperXml()
        {
            // Created up front so QuestionTypes is not null on a new object.
            QuestionTypes = new List<QuestionTypeXml>();
        }

        public class QuestionTypeXml
        {
            [XmlAttribute("name")]
            public string Name { set; get; }

            [XmlAttribute("id")]
            public Guid Id { set; get; }

            /// <summary>
            /// No constructor creates this list, so it is null on a new QuestionTypeXml until set;
            /// IsNullable = false then leaves the &lt;question&gt; element out when serializing.
            /// </summary>
            [XmlArray("question", IsNullable = false)]
            public List<Question> Questions { set; get; }

            public class Question
            {
                [XmlAttribute("id")]
                public Guid Id { set; get; }
                [XmlAttribute("score")]
                public int Score { set; get; }
                [XmlAttribute("mark")]
                public bool Mark { set; get; }
                [XmlAttribute("answer")]
                public string Answer { set; get; }
            }
        }
    }
}
