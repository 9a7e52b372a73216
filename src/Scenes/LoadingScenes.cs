using UnityEngine;
using UnityEngine.UI;
using Assets.Source.DataControl;
using Assets.Source.Loading;
using Assets.Source.UI.Loading.Base;

namespace Scenes
{
    /// <summary>
    /// The three loading screens. Each opens its target scene after the Loading delay while the
    /// Indicator fills, drains and spins.
    /// </summary>
    public static class LoadingScenes
    {
        #region PublicMethods

        /// <summary>
        /// The first scene. It also holds the objects kept across scenes; the data master comes
        /// first so its Awake starts the containers before anything reads them.
        /// </summary>
        public static void buildLoadingMenu()
        {
            DataMaster dataMaster = SceneKit.add<DataMaster>("DataMaster", null);
            dataMaster.containers = SharedAssets.containers;

            SceneKit.add<InitializationScript>("InitializationScript", null);
            SceneKit.add<SmartBanner>("SmartBanner", null);

            buildLoadingScreen(BaseLoadingScreen.LOADING_TARGET.MENU_SCENE);
        }

        public static void buildLoadingGarage()
        {
            buildLoadingScreen(BaseLoadingScreen.LOADING_TARGET.GARAGE_SCENE);
        }

        public static void buildLoadingRace()
        {
            buildLoadingScreen(BaseLoadingScreen.LOADING_TARGET.RACE_SCENE);
        }

        #endregion

        #region PrivateMethods

        private static void buildLoadingScreen(BaseLoadingScreen.LOADING_TARGET target)
        {
            global::Loading loading = SceneKit.add<global::Loading>("Loading", null);
            loading.loadingTarget = target;

            // The indicator image sits on the spinning panel inside the anchor that Indicator
            // hides once its duration has passed.
            GameObject screen = SceneKit.panel("LoadingScreen", null, true);
            GameObject anchor = SceneKit.panel("Anchor", screen.transform, true);
            GameObject spinner = SceneKit.panel("Spinner", anchor.transform, true);
            Image loadingImage = SceneKit.image("LoadingIndicator", spinner.transform);

            Indicator indicator = screen.AddComponent<Indicator>();
            indicator.loadingIndicator = loadingImage;
            indicator.anchorIndicator = anchor;
            indicator.loadingPanel = spinner.transform;
        }

        #endregion
    }
}
