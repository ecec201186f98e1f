/*
 * Draws screen-space outlines with Unity's immediate-mode GL API using the assigned material. Each
 * drawing method opens a line batch through _Begin, emits vertex pairs as pixel positions divided
 * by the screen size, and closes the batch with _End. Without a material, nothing is drawn.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace GameMain.ECS
{
    public class MyOpenGL : MonoBehaviour
    {
        public Material Material;

        /// <summary>
        /// Returns false without a material, and the caller then draws nothing.
        /// </summary>
        private bool _Begin(Color color) {
            if (Material == null) {
                return false;
            }
            
            Material.SetColor("_Color", color);
            Material.SetPass(0);

            GL.PushMatrix();
            // After LoadOrtho the drawable area spans 0 to 1 on both axes, with the origin at the
            // bottom-left, which is why callers divide pixel positions by the screen size.
            GL.LoadOrtho();
            GL.wireframe = true;
            GL.Color(color);
            // In LINES mode each pair of vertices forms one separate segment.
            GL.Begin(GL.LINES);
            return true;
        }

        private void _End() { 
            GL.End();
            GL.PopMatrix();
            // Wireframe is switched on in _Begin and reset here so it does not carry over to later
            // rendering.
            GL.wireframe = false;
        }
        // 绘制矩形
        public void DrawRect(Rect rect, Color color)
        {
            if (!_Begin(color)) return;
            // 再画出矩形
            GL.Vertex3(rect.xMin / Screen.width, rect.yMin / Screen.height, 0);
            GL.Vertex3(rect.xMin / Screen.width, rect.yMax / Screen.height, 0);
            GL.Vertex3(rect.xMin / Screen.width, rect.yMax / Screen.height, 0);
            GL.Vertex3(rect.xMax / Screen.width, rect.yMax / Screen.height, 0);
            GL.Vertex3(rect.xMax / Screen.width, rect.yMax / Screen.height, 0);
            GL.Vertex3(rect.xMax / Screen.width, rect.yMin / Screen.height, 0);
            GL.Vertex3(rect.xMax / Screen.width, rect.yMin / Screen.height, 0);
            GL.Vertex3(rect.xMin / Screen.width, rect.yMin / Screen.height, 0);
            _End();
        }

        // 绘制椭圆
        public void DrawScreenEllipse(Vector2 center, float xRadius, float yRadius, Color color, int smooth = 50)
        {
            if (!_Begin(color)) return;
            for (int i = 0 ; i < smooth ; ++i)
            {
                // j wraps to 0 on the last step, so the final segment closes the ellipse. With
                // smooth 50, each segment spans 2π/50 radians; smooth 0 or less draws nothing.
                int j = (i + 1) % smooth;
                GL.Vertex3((center.x + xRadius * Mathf.Cos(2 * Mathf.PI / smooth * i)) / Screen.width,
                    (center.y + yRadius * Mathf.Sin(2 * Mathf.PI / smooth * i)) / Screen.height,
                    0);
                GL.Vertex3((center.x + xRadius * Mathf.Cos(2 * Mathf.PI / smooth * j)) / Screen.width,
                    (center.y + yRadius * Mathf.Sin(2 * Mathf.PI / smooth * j)) / Screen.height,
                    0);
            }
            _End();
        }

        public  void DrawLine(Vector3 start, Vector3 end, [UnityEngine.Internal.DefaultValue("Color.white")] Color color, [UnityEngine.Internal.DefaultValue("0.0f")] float duration) {

        }
    }
}
