using UnityEngine;
using System;            // Enum型利用

// クライアントのゲーム状態
enum EClientGameState
{
    /// <summary>
    /// Clients begin in this state; the others end the game.
    /// </summary>
    k_EClientGameActive,                    // ゲームプレイ中
    k_EClientGameWinner,                    // ゲーム勝利
    k_EClientGameLoser,                     // ゲーム敗北
};
