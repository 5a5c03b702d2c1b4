using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Wellazo.Data.Entity.Core;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 题型信息
    /// </summary>
    [Table("QuestionTypes")]
    public class QuestionType : BaseObject<Guid>
    {
        /// <summary>
        /// Properties marked NotMapped (Grade, Initliazer, TableName, QuestionCount, DataCode) are
        /// not stored, so they hold values only once set in memory.
        /// </summary>
        public QuestionType()
        {
            // New instances are split by subject unless told otherwise; rows loaded from the
            // database take the stored value instead.
            DifferentBySubjet = true;
            // Difficulty starts at 1 for new instances; nothing here checks its range.
            Difficulty = 1;
        }

        public string Name { get; set; }

        /// <summary>
        /// 题型等级
        /// </summary>
        [NotMapped]
        public Type Grade { get; set; }

        /// <summary>
        /// 初始化程序集
        /// </summary>
        [NotMapped]
        public Type Initliazer { get; set; }

        /// <summary>
        /// 是否为操作题
        /// </summary>
        public bool IsOperationType { get; set; }

        /// <summary>
        /// 题目类型的序号
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 不能修改，暂时为了兼容老题库的编码
        /// </summary>
        public string OldCode { get; set; }

        /// <summary>
        /// 表名
        /// </summary>
        [NotMapped]
        public string TableName { get; set; }

        /// <summary>
        /// 该题型在每张卷子中的最大数量
        /// </summary>
        [NotMapped]
        public int QuestionCount { get; set; }

        /// <summary>
        /// 产生规则
        /// </summary>
        [NotMapped]
        public string DataCode { get; set; }

        /// <summary>
        /// 考试按钮样式
        /// </summary>
        public string ExamStartButtomText { get; set; }

        /// <summary>
        /// 考试程序集文件名称
        /// </summary>
        public string ExeFileName { get; set; }

        /// <summary>
        /// 得分类型
        /// </summary>
        public string ScoreType { get; set; }

        /// <summary>
        /// 是否是包装器类别
        /// </summary>
        public bool WrapperType { get; set; }

        /// <summary>
        /// 题目是否按学科区分
        /// </summary>
        public bool DifferentBySubjet { get; set; }

        /// <summary>
        /// 题目难度
        /// </summary>
        public int Difficulty { get; set; }
    }
}
