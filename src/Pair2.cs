/// <summary>
/// キーと値の組
/// </summary>
public sealed class Pair2<TKey, TValue>
{
    public Pair2( TKey key, TValue value )
    {
        this.Key = key;
        this.Value = value;
    }

    /// <summary>
    /// Private setters leave only the constructor to assign Key and Value, so a pair is fixed once
    /// built.
    /// </summary>
    public TKey Key { get; private set; }

    public TValue Value { get; private set; }
}
