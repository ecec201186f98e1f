/*
 * Routes key-based storage writes, reads and deletes to handlers subscribed through three static
 * events. Each public method checks its delegate and, if it finds no handler, logs an exception
 * message and returns early; otherwise it invokes the delegate with the key.
 */
using System;

namespace GameMain.ECS
{
    public class StorageAdapter
    {
        /// <summary>
        /// Starts as a no-op lambda and subscribers are appended after it, so a write runs the
        /// default and then each added handler in subscription order.
        /// </summary>
        private static Action<string, object> _WriteHandler = ((string key, object value) =>{ });

        /// <summary>
        /// 写入对象
        /// </summary>
        public static event Action<string, object> WriteObjectHandler
        {
            add { _WriteHandler += value; }
            remove { _WriteHandler -= value; }
        }

        /// <summary>
        /// A multicast Func returns only the last handler's result, so ReadObject yields what the
        /// most recently added reader returns. With only the default, it returns null.
        /// </summary>
        private static Func<string, object> _ReadHandler = ((string key) => {return null;});

        /// <summary>
        /// 读取对象
        /// </summary>
        public static event Func<string, object> ReadObjectHandler
        {
            add { _ReadHandler += value; }
            remove { _ReadHandler -= value; }
        }

        private static Action<string> _DeleteHandler = ((string key) =>{ });

        /// <summary>
        /// 删除本地存储
        /// </summary>
        public static event Action<string> DeleteObjectHandler
        {
            add { _DeleteHandler += value; }
            remove { _DeleteHandler -= value; }
        }

        public static void WriteObject(string key, object obj)
        {
            if (_WriteHandler == null || _WriteHandler.GetInvocationList().Length == 0)
            {
                GameMain.ECS.ECSLog.Inst.Exception("StorageAdapter's WriteObject Handler is not register");
                return;
            }
            _WriteHandler(key, obj);
        }

        public static object ReadObject(string key)
        {
            if (_ReadHandler == null || _ReadHandler.GetInvocationList().Length == 0)
            {
                GameMain.ECS.ECSLog.Inst.Exception("StorageAdapter's ReadObject Handler is not register");
                // Null comes back both here and when a reader returns null, so callers cannot tell
                // the two cases apart.
                return null;
            }
            return _ReadHandler(key);
        }

        public static void DeleteObject(string key)
        {
            if (_DeleteHandler == null || _DeleteHandler.GetInvocationList().Length == 0)
            {
                GameMain.ECS.ECSLog.Inst.Exception("StorageAdapter's DeleteObject Handler is not register");
                return;
            }
            _DeleteHandler(key);
        }
    }
}
