using UnityEngine;

public enum FState
{
	INIT = 0,
	IDLE = 1,
	WAVINGROD = 2,
	FLYING = 3,
	WAITING = 4,
	BAITED = 5,
	CATCH = 6,
	FINISH = 7
}

/// <summary>
/// Finer-grained than FState: adds out-of-water, show, missed and line-break states, with implicit
/// numbering.
/// </summary>
public enum FishingState
{
    UNINITIALIZED,    // 不初始化
    IDLE,             // 闲置
    WAVING_ROD,       // 抛竿
    FLYING,           // 飞行
    WAITING,          // 等待
    BAITED,           // 中钩 Read for strike
    CATCH,            // 钓上来
    FISH_OUT_WATER,   // 拉出水面
    SHOW_FISH,        // 展示鱼
    MISSED,           // 脱钩
    LINE_BREAK,       // 断线
}
