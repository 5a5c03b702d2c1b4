/*
 * Represents a knowledge point stored in the "Knowledges" table, arranged in a parent/child
 * hierarchy with per-node question counts that are not stored. KnowledgeTree first loads every
 * knowledge from the given context and writes its counts of non-operation questions onto the
 * entities. It then builds one tree per subject of the given paper solution. Both results live in
 * static fields shared by all callers and are reused until a different context or solution is
 * passed. GetQuestion lazily walks the same hierarchy to yield questions.
 */
namespace Wellazo.Exams.DataAccess
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Wellazo.Data.Entity.Core;
  using System.ComponentModel.DataAnnotations.Schema;
  using Wellazo.Collections;
  using System.Data;
  using Wellazo.Collections.Trees;
  using Wellazo.Exams.DataAccess.Contexts;

  [Table("Knowledges")]
  public class Knowledge : BaseObject<Guid>
  {
    /// <summary>
    /// Loaded and counted list, reused while the same context instance is passed in.
    /// </summary>
    private static IList<Knowledge> knowledges;
    private static ExamDbContext knowledgesContext;
    private static IDictionary<Subject, ITree<TreeNode<Knowledge>>> knowledgeTree;
    private static PaperSolution knowledgeTreeSolution;

    [NotMapped]
    private Subject subject;
    [NotMapped]
    public Subject Subject
    {
      // Falls back up the Parent chain, so a grandchild with no subject of its own returns its
      // grandparent's subject, or null if no ancestor has one.
      get { return this.subject ?? ((this.Parent == null) ? null : this.Parent.Subject); }
      set { this.subject = value; }
    }

    public string Name { get; set; }

    public Knowledge Parent { get; set; }

    [NotMapped]
    public int Count { get; set; }

    [NotMapped]
    public int TotalCount
    {
      get
      {
        // Sums recursively, e.g. Count 2 with two children whose TotalCount is 3 each gives 8;
        // counts stay 0 unless KnowledgeTree filled them.
        int total = this.Count;
        foreach (Knowledge knowledge in this.Children)
        {
          total += knowledge.TotalCount;
        }

        return total;
      }
    }

    [NotMapped]
    public int ExcisedCount { get; set; }

    [NotMapped]
    public int ErrorCount { get; set; }

    [NotMapped]
    public int TotalErrorCount
    {
      get
      {
        int total = this.ErrorCount;
        foreach (Knowledge knowledge in this.Children)
        {
          total += knowledge.TotalErrorCount;
        }

        return total;
      }
    }

    [NotMapped]
    public int TotalExcisedCount
    {
      get
      {
        int total = this.ExcisedCount;
        foreach (Knowledge knowledge in this.Children)
        {
          total += knowledge.TotalExcisedCount;
        }

        return total;
      }
    }

    public string SourceCode { get; set; }

    public IList<Knowledge> Children { get; }

    public IList<Question> Questions { get; }

    public static IDictionary<Subject, ITree<TreeNode<Knowledge>>> KnowledgeTree(ExamDbContext context, PaperSolution papersolution)
    {
      if (Knowledge.knowledges == null || Knowledge.knowledgesContext != context)
      {
        Knowledge.knowledgesContext = context;
        var knowledges = context.Set<Knowledge>();

        // Grouping by the entity itself gives one element per group; each count skips
        // operation-type questions, and Excised and ErrorCount also need ExtractionTimes or
        // ErrorTimes above zero.
        var knowledgeCounts = knowledges.GroupBy(knowledge => knowledge, knowledge => new
        {
          Count = knowledge.Questions.Count(question => question.QuestionType.IsOperationType == false),
          Excised = knowledge.Questions.Count(question => question.QuestionType.IsOperationType == false && question.ExtractionTimes > 0),
          ErrorCount = knowledge.Questions.Count(question => question.QuestionType.IsOperationType == false && question.ErrorTimes > 0),
        }).ToList();

        foreach (var group in knowledgeCounts)
        {
          // Counts are written onto the entities themselves, so the TotalCount sums read them
          // later.
          group.Key.Count = group.First().Count;
          group.Key.ExcisedCount = group.First().Excised;
          group.Key.ErrorCount = group.First().ErrorCount;
        }

        Knowledge.knowledges = knowledgeCounts.Select(o => o.Key).ToList();
      }

      if (Knowledge.knowledgeTree == null || Knowledge.knowledgeTreeSolution != papersolution)
      {
        Knowledge.knowledgeTree = new ListDictionary<Subject, ITree<TreeNode<Knowledge>>>();
        Knowledge.knowledgeTreeSolution = papersolution;

        // Maps each knowledge to its parent, with roots mapping to null, and is passed along with
        // the subject's Root.
        Dictionary<Knowledge, Knowledge> parentOf = Knowledge.knowledges.ToDictionary(o => o, o => o.Parent);

        // One tree per distinct subject among the solution's non-operation question types.
        foreach (var subject in papersolution.SolutionQuestiontypes.Where(o => o.QuestionType.IsOperationType == false).Select(o => o.Subject).Distinct())
        {
          ITree<TreeNode<Knowledge>> tree = Tree<TreeNode<Knowledge>>.CreateFrom(parentOf, subject.Root);
          Knowledge.knowledgeTree.Add(subject, tree);
        }
      }

      return Knowledge.knowledgeTree;
    }

    public IEnumerable<Question> GetQuestion(ExamDbContext dbContext, IList<Knowledge> knowledges)
    {
      var ids = new List<Guid>();
      ids.AddRange(knowledges.Select(o => o.Id));

      // The ids are captured by the query's Contains, so the questions attached directly to all
      // given knowledges come from a single query.
      foreach (var question in dbContext.Set<Question>().Where(o => ids.Contains(o.Knowledge.Id)))
      {
        yield return question;
      }

      // Then recurses depth-first into each child list; because the method is an iterator, each
      // query runs only when enumeration reaches it.
      foreach (var knowledge in knowledges)
      {
        if (knowledge.Children.Count > 0)
        {
          foreach (var question in this.GetQuestion(dbContext, knowledge.Children))
          {
            yield return question;
          }
        }
      }
    }


    [NotMapped]
    public bool IsSubject { get; set; } = false;

    public Knowledge()
    {
      // Both lists are get-only, so they start empty here and the recursive sums and the
      // Children.Count check never see null.
      this.Children = new List<Knowledge>();
      this.Questions = new List<Question>();
    }
  }
}
