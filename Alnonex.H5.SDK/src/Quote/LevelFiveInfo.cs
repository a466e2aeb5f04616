namespace Alnonex.Framework.Communication
{
    /// <summary>One level of the five-level book: price, amount and the change of the amount since the last quote.</summary>
    public class LevelFiveInfo
    {
        public decimal Price { get; set; }

        public long Volume { get; set; }

        public long difVolume { get; set; }
    }
}
