namespace PrideLor.Client.Logic.WeddingBlessCard
{
    /// <summary>
    /// The wedding bless card data the server syncs: the ring the card is made with.
    /// </summary>
    public static class BlessCardData
    {
        public static uint CurRingId { get; set; }
    }
}
