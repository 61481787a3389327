/*
 * Plain data holder whose only field is a signed byte named result, with no logic of its own.
 */
namespace GameDWDLL
{
		public class HttpJSONResponse {
				public sbyte result;
		}
}
