/*
 * Entity mapped to the "PaperSolutions" table that sets out how an exam paper is built: its length
 * in minutes, name, product, subject and option flags, plus a list of SolutionQuestionType
 * entries.
 */
using System;
using System.Collections.Generic;
using Wellazo.Data.Entity.Core;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    [Table("PaperSolutions")]
    public class PaperSolution : BaseObject<Guid>
    {
        /// <summary>
        /// 考试时间，以分钟为单位
        /// </summary>
        public int ExamTimeSpan { set; get; }

        /// <summary>
        /// 试卷名称
        /// </summary>
        public string Name { set; get; }

        /// <summary>
        /// 包含的配置
        /// </summary>
        public IList<SolutionQuestionType> SolutionQuestiontypes { get; private set; }

        /// <summary>
        /// 试卷覆盖面广一些，知识点广
        /// </summary>
        public bool CoverMoreKnowledge { set; get; }

        /// <summary>
        /// 试卷所属产品ID
        /// </summary>
        public Guid ProductId { set; get; }

        /// <summary>
        /// 试卷所属领域
        /// </summary>
        public string SubjectCode { set; get; }

        /// <summary>
        /// 是否使用模板文件
        /// </summary>
        public bool UseTemplateDemofile { set; get; }

        /// <summary>
        /// 学生考号
        /// </summary>
        public string StudentExamNo { set; get; }
        /// <summary>
        /// The list has a private setter, so it is created only here; callers add entries to it
        /// instead of assigning one, and a new object starts with an empty list rather than null.
        /// </summary>
        public PaperSolution()
        {
            SolutionQuestiontypes = new List<SolutionQuestionType>();
        }
    }
}
