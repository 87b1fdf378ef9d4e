using System;

// A notification: Raise hands the optional payload to every listener.
public class GeneralEvent
{
    public event Action<object> Listeners;

    public void Raise(object payload = null)
    {
        Listeners?.Invoke(payload);
    }
}
