// Plain stand-in for the NativeShare plug-in: prints what would be shared.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public void Share(string text, string subject, string title, string file)
    {
        print("share: " + text);
    }
}
