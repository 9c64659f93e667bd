/*
 * Prints a single greeting line to the console and exits.
 */
using System;

public class Snippet
{
	public static void Main()
	{
		Console.WriteLine("Hello from Snippet Compiler");
	}
}
