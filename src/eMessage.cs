/// <summary>
/// Message ids; each value is the ID of its row in the message table.
/// </summary>
public enum eMessage
{
	MSG_LoginGuestMassage = 201,
	MSG_LongTimeGamePlayOverText = 202,
	MSG_PayPackageBuy = 203,
	MSG_ResultSyncFailed = 204,
	MSG_ASK_MANJI = 205,
	MSG_BuyOK = 206,
	MSG_BuyFail = 207,
}
