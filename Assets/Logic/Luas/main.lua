-- Entry points that C# calls by name. Each one only logs what it received.

function init_game(start_type)
    log.info("init_game", start_type)
end

function connect_emmylua()
    log.info("connect_emmylua")
end

-- Lists the global functions that main.lua in the given folder defines, as JSON.
function out_action_file(path)
    local actions = {}
    local file = assert(io.open(path .. "main.lua", "r"))
    for name in file:read("a"):gmatch("\nfunction ([%w_]+)%(") do
        actions[#actions + 1] = name
    end
    file:close()
    return cjson.encode(actions)
end

function callback_websocket_network_message_response(...)
    log.info("callback_websocket_network_message_response", ...)
end

function callback_network_connected(...)
    log.info("callback_network_connected", ...)
end

function callback_network_connected_failure(...)
    log.info("callback_network_connected_failure", ...)
end

function callback_network_close(...)
    log.info("callback_network_close", ...)
end

function callback_network_pong(...)
    log.info("callback_network_pong", ...)
end

function callback_http_network_message_response(...)
    log.info("callback_http_network_message_response", ...)
end

function callback_http_network_error_response(...)
    log.info("callback_http_network_error_response", ...)
end

function callback_bowling_ballbottle_collision(...)
    log.info("callback_bowling_ballbottle_collision", ...)
end

function callback_bowling_obstacle_collision(...)
    log.info("callback_bowling_obstacle_collision", ...)
end

function callback_bowling_ground_or_wall_collision(...)
    log.info("callback_bowling_ground_or_wall_collision", ...)
end

function callback_member_member_collision(...)
    log.info("callback_member_member_collision", ...)
end

function callback_member_entrance_collision(...)
    log.info("callback_member_entrance_collision", ...)
end

function callback_member_obstacle_collision(...)
    log.info("callback_member_obstacle_collision", ...)
end

function callback_weapon_member_collision(...)
    log.info("callback_weapon_member_collision", ...)
end

function callback_create_custom_obstacle(...)
    log.info("callback_create_custom_obstacle", ...)
end

function callback_member_on_became_in_visible(...)
    log.info("callback_member_on_became_in_visible", ...)
end

function callback_member_on_became_visible(...)
    log.info("callback_member_on_became_visible", ...)
end

function callback_ui_boat_switch(...)
    log.info("callback_ui_boat_switch", ...)
end

function callback_ui_out_in(...)
    log.info("callback_ui_out_in", ...)
end

function callback_init_hall_ui_ctrl(...)
    log.info("callback_init_hall_ui_ctrl", ...)
end

function callback_member_animation(...)
    log.info("callback_member_animation", ...)
end

function callback_load_video(...)
    log.info("callback_load_video", ...)
end

function callback_play_video(...)
    log.info("callback_play_video", ...)
end

function callback_mobile_platforms_message(...)
    log.info("callback_mobile_platforms_message", ...)
end

function callback_on_application_pause(...)
    log.info("callback_on_application_pause", ...)
end

function callback_on_application_focus(...)
    log.info("callback_on_application_focus", ...)
end

function update_game()
    update_count = (update_count or 0) + 1
    Singleton_NetworkManager.GetInstance():Update()
    log.info("update_game", update_count)
end

function callback_mobile_platforms_sdk_event_message(...)
    log.info("callback_mobile_platforms_sdk_event_message", ...)
end

function callback_video_sdk_event_message(...)
    log.info("callback_video_sdk_event_message", ...)
end
