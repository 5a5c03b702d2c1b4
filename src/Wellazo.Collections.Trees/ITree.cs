namespace Wellazo.Collections.Trees
{
    /// <summary>
    /// A tree, walked from its root node.
    /// </summary>
    public interface ITree<T>
    {
        /// <summary>
        /// The top node; for CreateFrom trees, a TreeNode.
        /// </summary>
        T Root { get; }
    }
}
