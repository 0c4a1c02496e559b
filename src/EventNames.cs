/// <summary>
/// Listeners match these values as plain strings, so changing a value breaks every place that uses
/// the old string.
/// </summary>
public class EventNames
{
    //监听websocket的全局回调
    public const string CALLBACK_WEBSOCKET_NETWORK_MESSAGE_RESPONSE = "callback_websocket_network_message_response";
    public const string CALLBACK_NETWORK_CONNECTED = "callback_network_connected";
    public const string CALLBACK_NETWORK_CONNECTED_FAILURE = "callback_network_connected_failure";
    public const string CALLBACK_NETWORK_CLOSE = "callback_network_close";
    public const string CALLBACK_NETWORK_PONG = "callback_network_pong";

    /// <summary>
    /// These two are the HTTP counterparts of the websocket callbacks above.
    /// </summary>
    public const string CALLBACK_HTTP_NETWORK_MESSAGE_RESPONSE = "callback_http_network_message_response";
    public const string CALLBACK_HTTP_NETWORK_ERROR_RESPONSE = "callback_http_network_error_response";


    //监听网络消息回调
    /// <summary>
    /// 保龄球球和瓶子碰撞回调
    /// </summary>
    public const string CALLBACK_BOWLING_BALLBOTTLE_COLLISION = "callback_bowling_ballbottle_collision";
    /// <summary>
    /// 保龄球和障碍物碰撞回调
    /// </summary>
    public const string CALLBACK_BOWLING_OBSTACLE_COLLISION = "callback_bowling_obstacle_collision";
    /// <summary>
    /// 保龄球和池子（地面、墙壁）碰撞回调
    /// </summary>
    public const string CALLBACK_BOWLING_GROUND_OR_WALL_COLLISION = "callback_bowling_ground_or_wall_collision";
    /// <summary>
    /// 成员和成员碰撞回调
    /// </summary>
    public const string CALLBACK_MEMBER_MEMBER_COLLISION = "callback_member_member_collision";
    /// <summary>
    /// 成员和池子入口碰撞回调
    /// </summary>
    public const string CALLBACK_MEMBER_ENTRANCE_COLLISION = "callback_member_entrance_collision";
    /// <summary>
    /// 成员和障碍物碰撞回调
    /// </summary>
    public const string CALLBACK_MEMBER_OBSTACLE_COLLISION = "callback_member_obstacle_collision";
    /// <summary>
    /// 武器和成员碰撞回调
    /// 目前是判定成员出水 判定成员的立足点即center点和池子入口的碰撞
    /// </summary>
    public const string CALLBACK_WEAPON_MEMBER_COLLISION = "callback_weapon_member_collision";
    /// <summary>
    /// 创建自定义障碍的回调
    /// </summary>
    public const string CALLBACK_CREATE_CUSTOM_OBSTACLE = "callback_create_custom_obstacle";
    /// <summary>
    /// 成员脱离成员视图回调 从成员列表里去除
    /// </summary>
    public const string CALLBACK_MEMBER_ON_BECAME_IN_VISIBLE = "callback_member_on_became_in_visible";
    /// <summary>
    /// 成员进入视图回调 加入成员列表
    /// </summary>
    public const string CALLBACK_MEMBER_ON_BECAME_VISIBLE = "callback_member_on_became_visible";
    /// <summary>
    /// UI刷新大船
    /// </summary>
    public const string CALLBACK_UI_BOAT_SWITCH = "callback_ui_boat_switch";
    /// <summary>
    /// UI进出房间
    /// </summary>
    public const string CALLBACK_UI_OUT_IN = "callback_ui_out_in";
    /// <summary>
    /// UI控制器初始化
    /// </summary>
    public const string CALLBACK_INIT_HALL_UI_CTRL = "callback_init_hall_ui_ctrl";
    /// <summary>
    /// 成员播放动画回调
    /// </summary>
    public const string CALLBACK_MEMBER_ANIMATION = "callback_member_animation";
    /// <summary>
    /// 加载广告
    /// </summary>
    public const string CALLBACK_LOAD_VIDEO = "callback_load_video";
    /// <summary>
    /// 播放广告
    /// </summary>
    public const string CALLBACK_PLAY_VIDEO = "callback_play_video";
    /// <summary>
    /// 移动端底层平台消息
    /// </summary>
    public const string CALLBACK_MOBILE_PLATFORMS_MESSAGE = "callback_mobile_platforms_message";
    /// <summary>
    /// 切换前后台
    /// </summary>
    public const string CALLBACK_ON_APPLICATION_PAUSE = "callback_on_application_pause";
    /// <summary>
    /// 切换前后台
    /// </summary>
    public const string CALLBACK_ON_APPLICATION_FOCUS = "callback_on_application_focus";
    /// <summary>
    /// 检查更新
    /// </summary>
    public const string CALLBACK_UPDATE_GAME = "update_game";
    /// <summary>
    /// 移动端底层平台中间层的 回调
    /// </summary>
    public const string CALLBACK_MOBILE_PLATFORMS_SDK_EVENT_MESSAGE = "callback_mobile_platforms_sdk_event_message";
    /// <summary>
    /// 视频回调
    /// </summary>
    public const string CALLBACK_VIDEO_SDK_EVENT_MASSAGE = "callback_video_sdk_event_message";
}
