/*
 * Records how one question type appears in a paper solution for a subject: its position and the
 * score each question carries. Rows are stored in SolutionQuestionTypes.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Wellazo.Data.Entity.Core;

namespace Wellazo.Exams.DataAccess
{
    [Table("SolutionQuestionTypes")]
    public class SolutionQuestionType : BaseObject<Guid>
    {
        /// <summary>
        /// These references are not virtual, so they stay null unless the query includes them.
        /// </summary>
        public PaperSolution Solution { get; set; }

        /// <summary>
        /// 题型信息
        /// </summary>
        public QuestionType QuestionType { get; set; }
 
        /// <summary>
        /// 学生科目
        /// </summary>
        public Subject Subject { get; set; }

        /// <summary>
        /// 题型出现的序号
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 每小题的分数
        /// </summary>
        public float Score { get; set; }

        public int Count { get; set; }

        public int TotalCount { get; set; }
    }
}
