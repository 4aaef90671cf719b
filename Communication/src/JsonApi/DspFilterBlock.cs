namespace Communication.JsonApi
{
    /// <summary>
    /// The two crossover filter blocks of a unit.
    /// </summary>
    public enum DspFilterBlock
    {
        Block1,
        Block2,
    }
}
