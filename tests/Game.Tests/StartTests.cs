using Xunit;

public class StartTests
{
	[Fact]
	public void FirstSceneOpensTheMainMenu ()
	{
		using (Game g = new Game ()) {
			var s = g.State ();
			Assert.Equal ("MenuScene", s["scene"]);
			Assert.Equal ("MAINMENU", s["state"]);
			Assert.Equal ("MainMenu", s["ui"]);
			Assert.Equal ("on", s["music"]);
			Assert.Contains ("Play clip: MenuMusic", g.Log);
			g.NoErrors ();
		}
	}
}
