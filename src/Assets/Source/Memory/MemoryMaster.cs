using Assets.Source.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.Memory
{
    /// <summary>
    /// Defines the memory master class that extends the custom mono.
    /// </summary>
    public class MemoryMaster : CustomMono
    {
        /// <summary>
        /// Defines whether to collect the garbage or not.
        /// </summary>
        public bool collectGarbageOnFPSDrop;

        /// <summary>
        /// Defines the text for the frame per second.
        /// </summary>
        public Text fpsText;

        /// <summary>
        /// Defines the rate delta time of the frame.
        /// </summary>
        private float deltaTime;

        /// <summary>
        /// Defines the FPS.
        /// </summary>
        private float fps;

        /// <summary>
        /// Called when the object is created.
        /// </summary>
        public void Awake()
        {
            initializeCustomMono();
        }

        /// <summary>
        /// Called every frame.
        /// </summary>
        public void Update()
        {
            if (collectGarbageOnFPSDrop)
            {
                // When enabled, collects garbage every 40th frame, whatever the frame rate.
                if (Time.frameCount % 40 == 0)
                {
                    GC.Collect();
                }
            }

            fpsCounter();

            // Text is written only when the value changes, so the UI isn't rebuilt every frame.
            if (fpsText.text != fps.ToString())
            {
                fpsText.text = fps.ToString();
            }

            if (fps > 30f)
            {
                if (fpsText.color != Color.green)
                {
                    fpsText.color = Color.green;
                }
            }

            // A frame rate of exactly 30 counts as yellow.
            if (fps <= 30f && fps > 25f)
            {
                if (fpsText.color != Color.yellow)
                {
                    fpsText.color = Color.yellow;
                }
            }
            else if (fps <= 25f)
            {
                if (fpsText.color != Color.red)
                {
                    fpsText.color = Color.red;
                }
            }
        }

        /// <summary>
        /// Retrieves the frames per second.
        /// </summary>
        private void fpsCounter()
        {
            // This is a moving average that weights each new frame by 0.1. At a steady 60 fps,
            // deltaTime settles near 0.0167 and fps near 60.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
            fps = (float)Math.Round((1.0f / deltaTime), 1);
        }
    }
}
