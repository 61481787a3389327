/*
 * Plain data holder of nine int amounts and two strings, taglist and itemlist. The strings carry
 * no structure this class defines, and nothing here bounds the amounts, so negative values pass
 * through.
 */
using SteamDWDLL;
using GameProtocolClient;

namespace GameDWDLL
{
		public class Reward {
				public int crystal;
				public int money;
				public int heart;
				public int health;
				public int talent;
				public int charm;
				public int theart;
				public int favor;
				public int hot;
				public string taglist;
				public string itemlist;
		}
}
