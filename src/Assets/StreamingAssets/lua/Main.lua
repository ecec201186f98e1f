-- The Lua entry: LuaMgr requires this file, then calls Main.
function Main()
    -- Entry calls it when Escape is pressed.
    CS.Scripts.Entry.ExitCall = function()
        CS.UnityEngine.Application.Quit()
    end
    -- Boot is done: stop Entry's loading loop and fill the bar.
    CS.Scripts.Entry.Inst:CancelInvoke("StartLoading")
    CS.Scripts.LoadingPanel.Inst:LoadingAt100()
end
