/*
 * Base ScriptableObject for the data containers. Every hook is an empty virtual method, so a
 * subclass overrides only the steps it needs and the rest do nothing.
 */
using UnityEngine;

namespace Assets.Source.DataControl.Base
{
    public class BaseDataContainer : ScriptableObject
    {
        public virtual void initializeContainer()
        {
        }

        public virtual void updateEditor()
        {
        }

        public virtual void saveContainer()
        {
        }

        public virtual void loadContainer()
        {
        }

        public virtual void createContainerData()
        {
        }

        public virtual void resetContainer()
        {
        }
    }
}
