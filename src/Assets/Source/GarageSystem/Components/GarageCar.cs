/*
 * Holds a garage car's stats, purchase state, wheel variants and paint, and applies wheel and
 * paint choices to its scene objects. visibleWheels shows one variant for each wheel position
 * across four parallel lists. The paint methods read and write the body material colour. A
 * generated random paint is kept in randomColor, apart from the applied paint, until
 * fixRandomPaint stores a colour and applies it.
 */
namespace Assets.Source.GarageSystem.Components
{
    using Assets.Source.Vehicles.Components;

    using System.Collections.Generic;

    using UnityEngine;

    /// <summary>Represents a script that hold the properties for the garage car and handles the interaction with the garage.</summary>
    [System.Serializable]
    public class GarageCar : MonoBehaviour
    {
        /// <summary>
        /// Holds Color.clear until setRandomPaint or fixRandomPaint assigns a value, so
        /// getRandomPaint returns clear for a car that has none yet.
        /// </summary>
        public Color randomColor = Color.clear;

        /// <summary>
        /// visibleWheels treats the same index in all four wheel lists as one wheel choice.
        /// </summary>
        [HideInInspector]
        public List<GameObject> wheelsFL = new List<GameObject>();

        [HideInInspector]
        public List<GameObject> wheelsFR = new List<GameObject>();

        [HideInInspector]
        public List<GameObject> wheelsRL = new List<GameObject>();

        [HideInInspector]
        public List<GameObject> wheelsRR = new List<GameObject>();

        public MeshRenderer bodyMeshObject;
        public Transform partsParentTransform;

        /// <summary>The default car speed</summary>
        [HideInInspector]
        public ushort speedDefalutVal;

        /// <summary>The car maximum speed for the car</summary>
        [HideInInspector]
        public ushort speedLimitVal;

        /// <summary>The car actual speed value for the player</summary>
        [HideInInspector]
        public ushort speed;

        /// <summary>The car default handling</summary>
        [HideInInspector]
        public ushort handlingDefaultVal;

        /// <summary>The car maximum handling</summary>
        [HideInInspector]
        public ushort handlingLimitVal;

        /// <summary>The car current handling</summary>
        [HideInInspector]
        public ushort handling;

        /// <summary>The car default braking</summary>
        [HideInInspector]
        public ushort brakingDefaultVal;

        /// <summary>The car maximum braking</summary>
        [HideInInspector]
        public ushort brakingLimitVal;

        /// <summary>The car current braking</summary>
        [HideInInspector]
        public ushort braking;

        /// <summary>The flag that indicates if the player purchased the car</summary>
        [HideInInspector]
        public bool isUnlocked;

        /// <summary>The car's market price</summary>
        [HideInInspector]
        public ushort price;

        [SerializeField]
        public WheelsAnchors wheelsAnchors;

        public WheelsAnchors getResourceObject()
        {
            return this.wheelsAnchors;
        }

        /// <summary>
        /// Shows the variant at index in all four lists and hides the rest, calling SetActive only
        /// when the state changes. The count of wheelsFL sets the loop length for every list, so
        /// the other three must be at least as long. Example: with three variants and index 5, the
        /// index is clamped to 2 and only the third variant of each list stays visible.
        /// </summary>
        public void visibleWheels(byte index)
        {
            byte i;
            var length = (byte)this.wheelsFL.Count;
            // With an empty wheelsFL this wraps to 255, and the loops then run zero times.
            var maxLength = (byte)(length - 1);

            if (index > maxLength)
            {
                index = maxLength;
            }

            if (index < 0)
            {
                index = 0;
            }

            for (i = 0; i < length; i++)
            {
                if (i != index)
                {
                    if (this.wheelsFL[i].activeSelf)
                    {
                        this.wheelsFL[i].SetActive(false);
                    }

                    continue;
                }

                if (!this.wheelsFL[i].activeSelf)
                {
                    this.wheelsFL[i].SetActive(true);
                }
            }

            for (i = 0; i < length; i++)
            {
                if (i != index)
                {
                    if (this.wheelsFR[i].activeSelf)
                    {
                        this.wheelsFR[i].SetActive(false);
                    }

                    continue;
                }

                if (!this.wheelsFR[i].activeSelf)
                {
                    this.wheelsFR[i].SetActive(true);
                }
            }

            for (i = 0; i < length; i++)
            {
                if (i != index)
                {
                    if (this.wheelsRL[i].activeSelf)
                    {
                        this.wheelsRL[i].SetActive(false);
                    }

                    continue;
                }

                if (!this.wheelsRL[i].activeSelf)
                {
                    this.wheelsRL[i].SetActive(true);
                }
            }

            for (i = 0; i < length; i++)
            {
                if (i != index)
                {
                    if (this.wheelsRR[i].activeSelf)
                    {
                        this.wheelsRR[i].SetActive(false);
                    }

                    continue;
                }

                if (!this.wheelsRR[i].activeSelf)
                {
                    this.wheelsRR[i].SetActive(true);
                }
            }
        }

        public Color getPaint()
        {
            return this.bodyMeshObject.material.color;
        }

        public Color getRandomPaint()
        {
            return this.randomColor;
        }

        /// <summary>
        /// Only stores the colour from GarageMaster; the body is not repainted until setPaint or
        /// fixRandomPaint is called.
        /// </summary>
        public void setRandomPaint()
        {
            this.randomColor = GarageMaster.instance.calculateRandomPaint();
        }

        public void fixRandomPaint(Color newPaint)
        {
            this.randomColor = newPaint;
            this.setPaint(newPaint);
        }

        public void setPaint(Color paint)
        {
            Debug.Log("Setting colour" + paint);
            // The comparison skips the material write when the colour already matches, but the log
            // line above still runs on every call.
            if (this.bodyMeshObject.material.color != paint)
            {
                this.bodyMeshObject.material.color = paint;
            }
        }
    }
}
