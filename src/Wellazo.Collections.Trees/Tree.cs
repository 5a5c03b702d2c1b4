using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections.Trees
{
    /// <summary>
    /// A tree of nodes.
    /// </summary>
    public class Tree<T> : ITree<T>
    {
        public Tree(T root)
        {
            this.Root = root;
        }

        public T Root { get; }

        /// <summary>
        /// Builds the tree under <paramref name="root"/> from a map of each value to its parent.
        /// </summary>
        public static ITree<TreeNode<V>> CreateFrom<V>(IDictionary<V, V> parentOf, V root)
        {
            var children = parentOf.Where(o => o.Value != null).ToLookup(o => o.Value, o => o.Key);
            return new Tree<TreeNode<V>>(CreateNode(children, root));
        }

        private static TreeNode<V> CreateNode<V>(ILookup<V, V> children, V value)
        {
            var node = new TreeNode<V>(value);
            foreach (var child in children[value])
            {
                node.Children.Add(CreateNode(children, child));
            }

            return node;
        }
    }
}
