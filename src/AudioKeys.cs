/// <summary>
/// Maps short names to AudioKey enum entries, so callers such as GUI_ButtonState and
/// Dialogues_Controller pass AudioKeys.click or AudioKeys.dialogKey to AudioManager.gate.fPlaySound
/// instead of the long member. Each property is static and returns a fixed value, so the struct
/// holds no state.
/// </summary>
public struct AudioKeys
{
	/// <summary>
	/// Played on each GUI_ButtonState pointer-down, unless that button is disabled.
	/// </summary>
	public static AudioKey click
	{
		get
		{
			return AudioKey.sound_click_btn;
		}
	}
	public static AudioKey slider
	{
		get
		{
			return AudioKey.options_sounds_slider;
		}
	}
	public static AudioKey items
	{
		get
		{
			return AudioKey.sound_select_items;
		}
	}
	public static AudioKey fullbonus
	{
		get
		{
			return AudioKey.game_sound_fullbonus;
		}
	}
	public static AudioKey filled
	{
		get
		{
			return AudioKey.game_sound_filled_click;
		}
	}
	public static AudioKey hint
	{
		get
		{
			return AudioKey.game_sound_hint;
		}
	}
	public static AudioKey crossedOut
	{
		get
		{
			return AudioKey.game_sound_crossed_out;
		}
	}
	public static AudioKey errors
	{
		get
		{
			return AudioKey.gui_sound_errors;
		}
	}
	public static AudioKey hintFly
	{
		get
		{
			return AudioKey.gui_sound_hint_fly;
		}
	}
	public static AudioKey coinFly
	{
		get
		{
			return AudioKey.game_sound_coins_fly;
		}
	}
	public static AudioKey livesNo
	{
		get
		{
			return AudioKey.game_freemium_sound_lives_no;
		}
	}
	public static AudioKey levelWin
	{
		get
		{
			return AudioKey.game_sound_level_win;
		}
	}
	public static AudioKey levelTransform
	{
		get
		{
			return AudioKey.game_sound_level_transform;
		}
	}
	public static AudioKey trophies
	{
		get
		{
			return AudioKey.achievements_sound_trophies;
		}
	}
	public static AudioKey star
	{
		get
		{
			return AudioKey.achievements_sound_trophies_star;
		}
	}
	public static AudioKey card
	{
		get
		{
			return AudioKey.minigame_sound_click_card;
		}
	}
	/// <summary>
	/// Played by Dialogues_Controller when an Open click is accepted. The dialogKey key below is
	/// played for an accepted UseItem click.
	/// </summary>
	public static AudioKey dialogClick
	{
		get
		{
			return AudioKey.dialog_subject_click;
		}
	}
	public static AudioKey dialogKey
	{
		get
		{
			return AudioKey.dialog_key_click;
		}
	}
}
