/// <summary>
/// One shared instance of T, made on first use.
/// </summary>
public class Singleton<T> where T : new()
{
	private static T m_Instance = new T();

	public static T InStance()
	{
		return m_Instance;
	}
}
