/// <summary>
/// Sound keys; AudioKeys maps gameplay roles onto them and AudioManager.soundsUse pairs each with a clip.
/// </summary>
public enum AudioKey {
    sound_click_btn,
    options_sounds_slider,
    sound_select_items,
    game_sound_fullbonus,
    game_sound_filled_click,
    game_sound_hint,
    game_sound_crossed_out,
    gui_sound_errors,
    gui_sound_hint_fly,
    game_sound_coins_fly,
    game_freemium_sound_lives_no,
    game_sound_level_win,
    game_sound_level_transform,
    achievements_sound_trophies,
    achievements_sound_trophies_star,
    minigame_sound_click_card,
    dialog_subject_click,
    dialog_key_click
}
