using UnityEngine;

/// <summary>
/// The game's base object; quits the application.
/// </summary>
public class LORVOTECBase : MonoSingleMode<LORVOTECBase>
{
    public void QuitGame()
    {
        Application.Quit();
    }
}
