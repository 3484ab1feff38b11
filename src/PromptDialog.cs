/*
 * A yes/no prompt that shows the given string as its message; Okay stores true and Cancel stores
 * false as the result, then each closes the view.
 */
using UnityEngine;

public class PromptDialog: BaseView<string, bool>
{
    public SpriteText Message;


    public override void Configure(string data)
    {
        base.Configure(data);
        Message.Text = data;
    }

    public override void OnDisplay()
    {
        
    }

    public override void WillDestroy()
    {
       
    }

    public void Okay()
    {
        _result = true;
        Close();
    }

    public void Cancel()
    {
        _result = false;
        Close();
    }
}
