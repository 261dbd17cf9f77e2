using Xunit;

public class BootTests
{
	[Fact]
	public void HostStarts()
	{
		TestHost.Boot();
	}
}
