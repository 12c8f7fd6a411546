namespace SampleClassLibrary
{
	public class gangBO
	{
		public string name;
		public int GangId;
		public double CashInHand;
		public int gold;
		public int experiencePoints;
		public int killPoints;
		public bool isLevelup;
		public string Sessionid;
		public int MaxHealth;
		public int healthInterval;
	}
}
