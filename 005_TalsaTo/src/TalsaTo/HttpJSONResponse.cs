/*
 * Carries a single signed-byte result field, the only member of this response type.
 */
using System;

namespace TalsaTo
{
	public class HttpJSONResponse
	{
		public SByte result;
	}
}
