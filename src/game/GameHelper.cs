using UnityEngine;
using System.Collections.Generic;

namespace game
{
    public static class GameHelper
    {
        /// <summary>
        /// Finds an instance of the script and returns it. If it is not existing, it creates a gameobject and attaches the script.
        /// </summary>
        /// <typeparam name="T"> Script type </typeparam>
        /// <param name="beha"> Base script to initiate the search </param>
        /// <returns></returns>
        public static T AcquireComponent<T>(MonoBehaviour beha) where T : Component
        {
            // Searches the whole scene, so the result may sit on a different object from beha.
            T component = MonoBehaviour.FindObjectOfType<T>();

            if (component == null)
            {
                return beha.gameObject.AddComponent<T>();
            }

            return component;
        }

        /// <summary>
        /// Takes a 3D world point and returns the 2D point in screen space coordinates.
        /// </summary>
        /// <param name="worldPosition"></param>
        /// <returns></returns>
        public static Vector2 ConvertWorldToScreenPoint(Vector3 worldPosition, Camera camera)
        {
            Vector2 pos = camera.WorldToScreenPoint(worldPosition);
            // Flips y so the origin is top left, as GUI coordinates use, rather than Unity's
            // bottom-left screen origin.
            pos.y = Screen.height - pos.y;
            return pos;
        }

        /// <summary>
        /// Does the exact opposite of the method above and returns the 3D point in world space coordinates.
        /// </summary>
        /// <param name="screenPoint"></param>
        /// <param name="camera"></param>
        /// <returns></returns>
        public static Vector3 ConvertScreenToWorldPoint(Vector2 screenPoint, Camera camera)
        {
            Vector3 pos = screenPoint;
            // Undoes the top-left flip of the method above.
            pos.y = Screen.height - pos.y;
            // Uses the camera's distance from z = 0 as depth, so the point lands on the z = 0
            // plane for a camera on the z axis.
            pos.z = Mathf.Abs(camera.transform.position.z);
            return camera.ScreenToWorldPoint(pos);
        }

        /// <summary>
        /// Simple helper to convert a rgb color into a hex string.
        /// </summary>
        /// <param name="color">Color value that gets converted to a hex value</param>
        public static string ColorToHex(Color32 color)
        {
            // Alpha is left out, giving six hex digits, e.g. red 255, green 128, blue 0 gives
            // FF8000.
            return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
        }

        public static void ReadCsv(string content, out List<string[]> table, char fieldDelimiter = ';', char textDelimiter = '\"')
        {
            // Splits on newline only; a carriage return is removed by Trim, but delimiters inside
            // quoted fields are not handled.
            string[] lines = content.Split('\n');
            table = new List<string[]>(lines.Length);

            string sd = textDelimiter.ToString();

            foreach (string line in lines)
            {
                // An empty line still adds a row with one empty field.
                string[] sl = line.Split(fieldDelimiter);

                for (int it = 0, ie = sl.Length; it < ie; it++)
                {
                    string s = sl[it];
                    s = s.Trim();
                    
                    // Passing '\0' turns off quote removal; only one outer pair is stripped, and a
                    // field that is a single quote character is kept as it is.
                    if (textDelimiter != '\0' && s.Length > 1 && s.StartsWith(sd) && s.EndsWith(sd))
                    {
                        s = s.Substring(1, s.Length - 2);
                    }

                    sl[it] = s;
                }

                table.Add(sl);
            }
        }
    }
}
