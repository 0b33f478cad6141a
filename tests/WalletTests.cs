using Xunit;

public class WalletTests
{
	[Fact]
	public void CoinsNeverGoBelowZeroAndHeartsStopAtFive () {
		World.Start ();
		GameConstan.AddCoin (30);
		// Removing 50 from 30 coins is expected to clamp the balance at zero.
		GameConstan.RemoveCoins (50);
		Assert.Equal (0, GameConstan.GetCoin ());
		// Adding 10 hearts is expected to stop at MaxHeart.
		GameConstan.AddHeart (10);
		Assert.Equal (GameConstan.MaxHeart, GameConstan.GetHeart ());
	}
}
