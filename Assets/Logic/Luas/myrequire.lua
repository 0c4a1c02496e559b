-- Loaded by GameInit before main.lua: brings in the modules the game scripts share.
log = require "game/log"
