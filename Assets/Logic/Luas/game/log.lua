-- Log helper shared by the game scripts; reached through require, which C# serves from luas_lua.ab.
local log = {}

function log.info(...)
    local parts = {}
    for i = 1, select("#", ...) do
        parts[#parts + 1] = tostring((select(i, ...)))
    end
    print("[lua] " .. table.concat(parts, " "))
end

return log
