namespace Wellazo.Data.Entity.Core
{
    /// <summary>
    /// Base of the entities: the key.
    /// </summary>
    public abstract class BaseObject<TKey>
    {
        /// <summary>
        /// Nothing here overrides Equals, so entities compare by reference, not Id.
        /// </summary>
        public TKey Id { get; set; }
    }
}
