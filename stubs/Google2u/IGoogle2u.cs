// Stand-in for the Google2u kit's interfaces that the generated sheet classes (src/Google2u) implement.
namespace Google2u
{
	public interface IGoogle2uRow
	{
		string GetStringData(string colID);
	}

	public interface IGoogle2uDB
	{
		IGoogle2uRow GetGenRow(string rowName);
	}
}
