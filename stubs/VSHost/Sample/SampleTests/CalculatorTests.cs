// Sample project of the stand-in IDE (stubs/VSHost): the tests of the sample library.
using NUnit.Framework;

namespace SampleTests
{
	[TestFixture]
	public class CalculatorTests
	{
		[Test]
		public void AddsTwoNumbers()
		{
			Assert.AreEqual(5, new Sample.Calculator().Add(2, 3));
		}
	}
}
