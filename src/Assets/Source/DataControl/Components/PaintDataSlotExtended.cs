/*
 * Stores a colour as four separate float channels plus an unlock flag in a serializable struct.
 * The constructor copies each argument unchanged.
 */
using System;

namespace Assets.Source.DataControl.Components
{
    [Serializable]
    public struct PaintDataSlotExtended
    {
        public float red, green, blue, alpha;
        public bool isUlocked;

        public PaintDataSlotExtended(float red,
                                     float green,
                                     float blue, 
                                     float alpha, 
                                     bool isUlocked)
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
            this.alpha = alpha;
            this.isUlocked = isUlocked;
        }

    }
}
