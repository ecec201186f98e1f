using System.Collections.Generic;
using UnityEngine;
using XLua;
namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    /// <summary>
    /// 画线管理 注意：LineRenderer组件不能优化掉
    /// </summary>
    public class LineRenderCreator
    {
        private static float LINE_RENDERER_START = 0.02f;
        private static float LINE_RENDERER_END = 0.05f;
        private static List<LineRenderer> _ListLineRenderObject = new List<LineRenderer>();

    /// <summary>
    /// 创建一条线
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <param name="range"></param>
    public static void CreateOne(Vector3 start, Vector3 end, float range)//设置特效生成位置  
    {
        // Every call makes a new object and adds it to a static list, after destroying the lines
        // made before it, so only the newest line stays.
        foreach (LineRenderer old in _ListLineRenderObject) GameObject.Destroy(old.gameObject);
        _ListLineRenderObject.Clear();
        GameObject go = new GameObject(); //创建游戏物体  
        LineRenderer lineRenderer = go.AddComponent<LineRenderer>();//添加组件  
        lineRenderer.SetPosition(0, start);//头  end射线命中的点
        lineRenderer.SetPosition(1, end);//模型不一样需要调整的地方  
        // The end width grows with the ratio of length to range and is clamped to 0.02..0.05, e.g.
        // length 30 with range 100 gives 0.3, so the width becomes 0.05. A range of 0 divides by
        // zero.
        lineRenderer.SetWidth(LINE_RENDERER_START, Mathf.Clamp((end - start).magnitude / range, LINE_RENDERER_START, LINE_RENDERER_END));

        go.transform.SetParent(GameContext.Instance.Root.transform, false);
        _ListLineRenderObject.Add(lineRenderer);
    }
}
}
