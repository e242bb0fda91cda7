// The start: filled by the player work (issue 3).
public static class Program
{
	public static void Main(string[] args) { }
}
