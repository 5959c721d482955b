/// <summary>
/// A record value read through GetSafty(); held plainly.
/// </summary>
public class SaftyValue
{
	int m_Value;

	public int GetSafty()
	{
		return m_Value;
	}

	public void SetSafty(int value)
	{
		m_Value = value;
	}
}
