// Stand-in for Unity's in-app purchasing, the billing service. It answers every purchase unpaid;
// only a test's own call (answerPaid, internal to the tests) makes it answer paid.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("tests")]

namespace UnityEngine.Purchasing
{
	public static class StoreController
	{
		internal static bool answerPaid;

		/// <summary>
		/// Asks the store to buy the product; true when it is paid.
		/// </summary>
		public static bool InitiatePurchase (string productId)
		{
			MonoBehaviour.print ("Purchase of " + productId + (answerPaid ? ": paid" : ": failed, unpaid"));
			return answerPaid;
		}
	}
}
