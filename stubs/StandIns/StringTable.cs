// Stand-in for the program's hidden string table (ConstantPool.StringTable). The real table is not
// decoded: each id gives a placeholder made from the id alone, so equal ids give equal phrases.
namespace ConstantPool
{
	public static class StringTable
	{
		public static string GetPhrase(int id)
		{
			return "q" + id;
		}
	}
}
