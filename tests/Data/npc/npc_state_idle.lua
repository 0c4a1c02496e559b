function get_state() return "idle" end
function on_enter() print("npc enter idle") end
function on_tick() idle_ticks = (idle_ticks or 0) + 1 end
function on_exit() print("npc exit idle after " .. idle_ticks .. " ticks") end
