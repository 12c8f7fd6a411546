namespace SampleClassLibrary
{
	public class WeaponInfo
	{
		public int id;
		public string name;
		public double count;
		public int cash_god;
		public double buyingAmount;
		public int discount;
		public double discountedbuyingAmount;
	}
}
