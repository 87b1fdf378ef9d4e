using UnityEngine;

// The store's review prompt; there is no store here, so the request is logged.
public class ReviewManager
{
    public static readonly ReviewManager Instance = new ReviewManager();

    public void AppReview()
    {
        Debug.Log("Store review requested");
    }
}
