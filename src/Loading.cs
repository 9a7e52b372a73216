/*
 * Sets up in Awake, then loads the chosen target scene in Start.
 */
using UnityEngine;


using Assets.Source.UI.Loading.Base;
using Assets.Source.Loading;

public class Loading : BaseLoadingScreen {
    public void Awake() {
        initializeLoadingScreen();
    }

    public void Start() {
        loadScene();
    }
}
