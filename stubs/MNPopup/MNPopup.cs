// Stand-in for MNPopup of Mobile Native Popups (Stan's Assets): the native dialog is printed to standard output.
using System;

public class MNPopup
{
    string title;
    string message;

    public MNPopup(string title, string message)
    {
        this.title = title;
        this.message = message;
    }

    public void AddAction(string title, Action action)
    {
    }

    public void AddDismissListener(Action listener)
    {
    }

    public void Show()
    {
        Console.WriteLine(title + ": " + message);
    }
}
