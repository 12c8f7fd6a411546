namespace SampleClassLibrary
{
	public class Purchase
	{
		public string orderId;
		public string productId;
		public int purchaseState;
	}
}
