namespace SampleClassLibrary
{
	public class InAppResponseBO
	{
		public int gold;
		public double CashInHand;
	}
}
