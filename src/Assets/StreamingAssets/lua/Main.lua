-- The Lua entry: LuaMgr requires this file, then calls Main.
function Main()
    -- Entry calls it when Escape is pressed.
    CS.Scripts.Entry.ExitCall = function()
        CS.UnityEngine.Application.Quit()
    end
end
