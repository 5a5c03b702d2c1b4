using System.Collections.Generic;

namespace Wellazo.Collections.Trees
{
    /// <summary>
    /// A node of a tree: its value and its child nodes.
    /// </summary>
    public class TreeNode<T>
    {
        public TreeNode(T value)
        {
            this.Value = value;
            // Starts empty and is never replaced; callers add to it.
            this.Children = new List<TreeNode<T>>();
        }

        public T Value { get; }

        public IList<TreeNode<T>> Children { get; }
    }
}
