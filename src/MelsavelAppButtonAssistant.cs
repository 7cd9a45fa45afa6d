/*
 * After the shared click sound, opens a fixed external web page through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class MelsavelAppButtonAssistant : ChargingSceneButtonAssistant
{
	protected override void Click ()
	{
        base.Click();
        Application.OpenURL ("http://www.melsavel.example/app/");
	}
}
