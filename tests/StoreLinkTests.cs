/*
 * Checks that the deeplink command prints exactly one line, the store link.
 */
using Xunit;

public class StoreLinkTests
{
	[Fact]
	public void DeepLinkIsTheStoreLinkOfTheShippedProductId()
	{
		Assert.Equal(new[] { "http://windowsphone.com/s?appId=3f1c7a52-9d4e-4b8a-a6f0-2e5d81c94b37" }, new Session().Run("deeplink"));
	}
}
