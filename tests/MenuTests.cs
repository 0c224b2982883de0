using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void SplashOpensMainMenuAfterOneSecondAndInitWipesSavedData()
    {
        PlayerPrefs.SetInt("money", 500);
        bool built = false;
        SceneManager.Register("MainMenu", () => built = true);
        Activate(Add<SplashScreen>(Obj()));
        Activate(Add<Init>(Obj()));

        Frames(0.9f);
        Assert.False(built);
        Assert.False(PlayerPrefs.HasKey("money"));
        Frames(0.2f);
        Assert.True(built);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
