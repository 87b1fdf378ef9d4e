/*
 * Initializes the Facebook SDK in Awake, early in execution order. It routes success and failure
 * alike to one completion step. That step loads the user's info when a network is reachable, and
 * otherwise marks initialization complete directly.
 */
using UnityEngine;

using Facebook.Unity;

using UnityCommon.Singletons;

[DefaultExecutionOrder(-15)]
public partial class ThirdParty : SingletonBehaviour<ThirdParty> {

    private void Awake() {
        
        // facebook init
        FB.Init(HandleFBInit, OnHideUnity);
    }
	
      private void HandleFBInit() 
      {
      if (FB.IsInitialized) 
      {
      // Signal an app activation App Event
      FB.ActivateApp();
      
      // Both branches continue to OnInitCompleted, so a failed SDK init still completes startup.
      this.OnInitCompleted();
      } 
      else 
      {
      Debug2.Log("Failed to Initialize the Facebook SDK");
      
      this.OnInitCompleted();
      }
      }
      
      private void OnInitCompleted() {
      
      if ( Application.internetReachability != NetworkReachability.NotReachable ) {
      
      this.LoadFBUserInfo();
      } 
      else 
      {
      // Without a network, completion is flagged here instead of after the user-info load.
      Initializer.Instance.InitCompleted = true; 
      }
      }
      
      private void OnHideUnity( bool isGameShown )
      {
      Debug2.Log( "Is game shown: " + isGameShown );
      }
}
