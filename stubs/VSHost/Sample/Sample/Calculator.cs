// Sample project of the stand-in IDE (stubs/VSHost): a small class library for the audit providers
// to look at.
using System;

namespace Sample
{
	public class Calculator
	{
		public int total;

		public int Add(int a, int b)
		{
			// TODO: check for overflow
			total = a + b;
			return total;
		}

		public int Divide(int a, int b)
		{
			int result = 0;
			try
			{
				result = a / b;
			}
			catch (DivideByZeroException)
			{
			}
			return result;
		}
	}
}
