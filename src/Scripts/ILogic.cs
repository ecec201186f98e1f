namespace Scripts
{
	public interface ILogic
	{
		void OnInit();        //加载之前执行
        void OnPreload();   //加载前执行的

        void OnStart();     //初始化完毕


        void OnPause();     //游戏暂停开始
        void OnResume();    //游戏暂停前一瞬间

        void OnResult();    //游戏结算


        void OnReset();     //用于重置，不确定是否一定会执行
		/// <summary>
		/// Takes no delta, unlike IFSM.Update.
		/// </summary>
		void OnUpdate();
	}
}
