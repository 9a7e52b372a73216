/*
 * Loads a scene picked by an enum, holding back its activation for a fixed delay so the loading
 * screen stays visible. A subclass calls initializeLoadingScreen, then loadScene, which starts a
 * coroutine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using System.Collections;
using System.Collections.Generic;


using Assets.Source.Utilities;

namespace Assets.Source.UI.Loading.Base {
    public class BaseLoadingScreen : CustomMono {
        public enum LOADING_TARGET { MENU_SCENE, GARAGE_SCENE, RACE_SCENE }
        public LOADING_TARGET loadingTarget;

        /// <summary>
        /// Holds no operation until the coroutine starts; subclasses can read it.
        /// </summary>
        protected AsyncOperation asyncOperation;

        /// <summary>
        /// Minimum seconds before the loaded scene is allowed to activate.
        /// </summary>
        public float delay = 4f;

        protected virtual void initializeLoadingScreen() {
            initializeCustomMono();
        }

        /// <summary>
        /// There is no default case, so a value outside the three targets starts no load.
        /// </summary>
        protected void loadScene() {
            switch(loadingTarget) {
                case LOADING_TARGET.MENU_SCENE:
                    StartCoroutine(loadScene("menu"));
                    break;
                case LOADING_TARGET.GARAGE_SCENE:
                    StartCoroutine(loadScene("garage"));
                    break;
                case LOADING_TARGET.RACE_SCENE:
                    StartCoroutine(loadScene("race"));
                    break;
            }
        }

        private IEnumerator loadScene(string name) {
            asyncOperation = SceneManager.LoadSceneAsync(name);
            // Set straight after the call so the new scene cannot activate before the delay ends.
            asyncOperation.allowSceneActivation = false;

                yield return new WaitForSeconds(delay);

            asyncOperation.allowSceneActivation = true;
            yield return asyncOperation;
        }
    }
}
