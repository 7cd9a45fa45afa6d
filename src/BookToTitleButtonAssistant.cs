/*
 * Backs out of the book screen one step. A click closes the event viewer if it is open, and only
 * otherwise moves to the title scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookToTitleButtonAssistant : ButtonAssistant
{
    protected override void Click()
    {
        base.Click();

        if(SingletonMonoBehaviour<BookEventViewr>.Instance.IsOpend)
        {
            SingletonMonoBehaviour<BookEventViewr>.Instance.Hide();
            return;
        }

        SingletonMonoBehaviour<SceneNavigator>.Instance.MoveScene("Title", 999, false);
    }
}
