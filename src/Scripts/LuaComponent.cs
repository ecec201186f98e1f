using GameMain.ECS;
using UnityEngine;
using XLua;
namespace Scripts
{
    /// <summary>
    /// Runs a Lua script as a component. Awake gives each instance its own Lua table, which reads
    /// through to the global table, stores itself as "self", calls the script's Awake and caches
    /// its Update and Destroy functions. Update calls the cached function every frame, and
    /// OnDispose calls Destroy and then releases the table.
    /// </summary>
    public class LuaComponent : EntityComponent
    {
        internal static float lastGCTime = 0;//上次lua内存回收的时间
        internal const float GCInterval = 1;//1s

        private string _ScriptName = string.Empty;

        public string ScriptName
        {
            get
            {
                return _ScriptName;
            }

            set
            {
                _ScriptName = value;
            }
        }

        LuaTable _ScriptTable;
        //临时存储lua中的方法
        LuaFunction _LuaUpdate, _LuaDestroy;

        //字段关联 / 环境隔离  
        public override void Awake()
        {
            base.Awake();
            _ScriptTable = LuaMgr.LuaEnv.NewTable();

            LuaTable metaTable = LuaMgr.LuaEnv.NewTable();
            // Because __index points to the global table, a missing key is read from the globals,
            // while assignments stay in this script's own table.
            metaTable.Set("__index", LuaMgr.LuaEnv.Global);//元表的iondex 指针指向全局
            _ScriptTable.SetMetaTable(metaTable);
            // This releases only the C# handle; the metatable stays attached on the Lua side.
            metaTable.Dispose();

            _ScriptTable.Set("self", this);

            // AddComponent runs Awake before LuaCreator can set ScriptName: the object bears its name.
            if (_ScriptName == string.Empty)
                _ScriptName = gameObject.name;
            // The path "<name>.Awake" resolves through the metatable to a global table with the
            // script's name.
            LuaFunction awake = _ScriptTable.GetInPath<LuaFunction>(_ScriptName + ".Awake");
            if (awake != null)
            {
                awake.Call(this, gameObject);
            }
            // 实现光速调用
            _LuaUpdate = _ScriptTable.GetInPath<LuaFunction>(_ScriptName + ".Update");
            // The functions are looked up once here, so Update does no per-frame path lookup.
            _LuaDestroy = _ScriptTable.GetInPath<LuaFunction>(_ScriptName + ".Destroy");
        }

        void Update()
        {
            if (_LuaUpdate == null)
            {
                return;
            }
            _LuaUpdate.Call();
        }

        public void OnDispose()
        {
            if (_LuaDestroy != null)
            {
                _LuaDestroy.Call();
            }
            _LuaDestroy = null;
            // Clearing the cached functions makes a later Update return early instead of calling
            // into the disposed table.
            _LuaUpdate = null;
            _ScriptTable.Dispose();
        }
    }
}
