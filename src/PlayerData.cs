/*
 * Holds the player's survival stats and their UI bars. Each physics step, while gameState is Game,
 * it drains or restores them and turns a stat pushed below zero into health loss through
 * ChangeHealth. It then clamps every stat and pushes it to its bar. The Change methods let other
 * code apply one-off gains or losses the same way. Health reaching zero calls
 * PlayerController.Death.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class PlayerData : MonoBehaviour
{
	public UnderwaterCamera underwaterCamera;
	public Animator redEffectAnimator;
	public WeaponController wc;
	public int numberofweapon;
	public ItemType typeofitem;
	public int Score;

	public GameState gameState;

	public RecipeList recList;

	#region Stats
	public bool useEnergy = true;
	public float energyRegenPerSecond = 2;
	float energyRegenStore;
	/// <summary>
	/// Per-physics-step amount, computed from the per-second rate on first read and cached; e.g. 2
	/// per second with a fixedDeltaTime of 0.02 gives 0.04. A zero product is simply recomputed on
	/// each read; the other stats below use the same pattern.
	/// </summary>
	float energyRegenModifier
	{
		get
		{
			if (energyRegenStore == 0)
			{
				energyRegenStore = energyRegenPerSecond * Time.fixedDeltaTime;
			}
			return energyRegenStore;
		}
	}


	public bool useFulness = true;
	public float fulnessRegenPerSecond = -0.2f;
	float fulnessRegenStore;
	float fulnessRegenModifier
	{
		get
		{
			if (fulnessRegenStore == 0)
			{
				fulnessRegenStore = fulnessRegenPerSecond * Time.fixedDeltaTime;
			}
			return fulnessRegenStore;
		}
	}
	/// <summary>
	/// Fulness below this share of fulnessMax counts as hungry; e.g. 0.3 of 100 is 30.
	/// </summary>
	public float hungryModifier = .3f;
	public string hungryText = "I am hungry";
	/// <summary>
	/// Counts down only while hungry. Starting at zero, the first message appears at once and then
	/// repeats every hungryTime seconds.
	/// </summary>
	public float hungryTimer;
	public float hungryTime = 20;

	public bool useOxygen = true;
	public float oxygenUnderRegenPerSecond = -3f;
	float oxygenUnderRegenStore;
	float oxygenUnderRegenModifier
	{
		get
		{
			if (oxygenUnderRegenStore == 0)
			{
				oxygenUnderRegenStore = oxygenUnderRegenPerSecond * Time.fixedDeltaTime;
			}
			return oxygenUnderRegenStore;
		}
	}
	public float oxygenOverRegenPerSecond = 11;
	float oxygenOverRegenStore;
	float oxygenOverRegenModifier
	{
		get
		{
			if (oxygenOverRegenStore == 0)
			{
				oxygenOverRegenStore = oxygenOverRegenPerSecond * Time.fixedDeltaTime;
			}
			return oxygenOverRegenStore;
		}
	}

	public bool useWater = true;
	public float waterRegenPerSecond = -.2f;
	float waterRegenStore;
	float waterRegenModifier
	{
		get
		{
			if (waterRegenStore == 0)
			{
				waterRegenStore = waterRegenPerSecond * Time.fixedDeltaTime;
			}
			return waterRegenStore;
		}
	}

	public float healthMax;
	public float healthCurrent;
	public float energyMax;
	public float energyCurrent;
	public float fulnessMax;
	public float fulnessCurrent;
	public float oxygenMax;
	public float oxygenCurrent;
	public float waterMax;
	public float waterCurrent;
	#endregion

	#region StatBars
	[Header("UI")]
	public StatBar barHealth;
	public StatBar barEnergy;
	public StatBar barFulness;
	public StatBar barOxygen;
	public StatBar barWater;

	public StatBar barHPobj;

	public Text WeaponStats;
	#endregion

	public GameObject goBarOxygen;

	public List<int> counterKilled;
	public List<int> counterGathered;
	PlayerController playerController;
	SwimmingController swimmingController;

	void Awake()
	{
		// One zero-filled slot per name in BotType and ItemType.
		counterKilled = new int[System.Enum.GetNames(typeof(BotType)).Length].ToList();
		counterGathered = new int[System.Enum.GetNames(typeof(ItemType)).Length].ToList();

		// Every stat starts full; bars take int, so fractional values are truncated.
		healthCurrent = healthMax;
		energyCurrent = energyMax;
		fulnessCurrent = fulnessMax;
		oxygenCurrent = oxygenMax;
		waterCurrent = waterMax;

		barHealth.SetMax((int)healthMax);
		barHealth.SetCurrent((int)healthCurrent);
		barEnergy.SetMax((int)energyMax);
		barEnergy.SetCurrent((int)energyCurrent);
		barFulness.SetMax((int)fulnessMax);
		barFulness.SetCurrent((int)fulnessCurrent);
		barOxygen.SetMax((int)oxygenMax);
		barOxygen.SetCurrent((int)oxygenCurrent);
		// GameController.Instance must already exist when this Awake runs.
		wc = GameController.Instance.weaponController;

		if (barWater != null)	// if water exists
		{
			barWater.SetMax((int)waterMax);
			barWater.SetCurrent((int)waterCurrent);
		}

		playerController = FindObjectOfType<PlayerController>();
		swimmingController = FindObjectOfType<SwimmingController>();
	}

	void FixedUpdate()
	{
		UpdateStats();
	}

	public void UpdateWeaponBullet()
	{
		int inMag = wc.weapons[numberofweapon].bulletsInMag;
		// Reserve is full magazines times magazine size; e.g. 3 magazines of 30 shows 90.
		int reserve = wc.weapons[numberofweapon].bulletsMag * wc.weapons[numberofweapon].bulletsMagSize;
		WeaponStats.text = inMag.ToString() + " / " + reserve.ToString();
	}

	public void UpdateStats()
	{
		UpdateHealth();

		// Outside the Game state nothing drains, but stats are still clamped and bars still
		// refresh below.
		if (gameState == GameState.Game)
		{
			#region with Eating
			if (useEnergy && useFulness)
			{
				// Drains only when both energy and fulness are in use. Once UpdateFulness has
				// clamped fulness at 0, each step dips negative again and that overshoot is dealt
				// as damage; e.g. -0.2 per second at a 0.02 step costs 0.004 health per step.
				fulnessCurrent += fulnessRegenModifier;
				if (fulnessCurrent < 0)
				{
					ChangeHealth(fulnessCurrent);
				}
			}
			#endregion

			#region with Oxygen
			if (useOxygen)
			{
				// Energy changes only inside this oxygen block. In FixedUpdate Time.deltaTime
				// equals the fixed step, so EnergyDeltaInSpace and EnergyRestoreBase act as
				// per-second rates.
				if (swimmingController.inWater)
				{
					oxygenCurrent += oxygenUnderRegenModifier;
					energyCurrent += EnergyDeltaInSpace * Time.deltaTime;
				}
				else
				{
					oxygenCurrent += oxygenOverRegenModifier;
					energyCurrent += EnergyRestoreBase * Time.deltaTime;

				}
				// With oxygen clamped at 0, underwater it dips to -0.06 each step (-3 per second
				// at a 0.02 step), costing about 3 health per second.
				if (oxygenCurrent < 0)
				{
					ChangeHealth(oxygenCurrent);
				}
				// Empty energy costs one health per second.
				if (energyCurrent < 0)
				{
					ChangeHealth(-Time.deltaTime);
				}
			}
			#endregion

			#region with Water
			if (useWater)
			{
				waterCurrent += waterRegenModifier;

				if (waterCurrent < 0)
				{
					ChangeHealth(waterCurrent);
				}
			}
			#endregion
		}

		UpdateWeaponBullet();
		UpdateEnergy();
		UpdateFulness();
		UpdateOxygen();
		UpdateWater();
	}

	public void UpdateHealth()
	{
		// Clamping first keeps health within 0..healthMax whatever damage or healing overshot.
		healthCurrent = Mathf.Clamp(healthCurrent, 0, healthMax);
		barHealth.SetCurrent((int)healthCurrent);
		if (healthCurrent <= 0)  // DEATH
		{
			// Death fires only while time is running and the controller is active; otherwise zero
			// health just stays clamped.
			if (Time.timeScale > 0 && playerController.isActive)
			{
				playerController.Death();
			}
		}
	}

	public void UpdateEnergy()
	{
		energyCurrent = Mathf.Clamp(energyCurrent, 0, energyMax);
		barEnergy.SetCurrent((int)energyCurrent);
	}

	public void UpdateFulness()
	{
		fulnessCurrent = Mathf.Clamp(fulnessCurrent, 0, fulnessMax);

		if (fulnessCurrent < hungryModifier * fulnessMax)
		{
			hungryTimer -= Time.fixedDeltaTime;
			if (hungryTimer <= 0)
			{
				GameController.Instance.lootJournal.AddText(hungryText, true);
				hungryTimer = hungryTime;
			}
		}


		barFulness.SetCurrent((int)fulnessCurrent);
	}

	public void UpdateOxygen()
	{
		oxygenCurrent = Mathf.Clamp(oxygenCurrent, 0, oxygenMax);
		barOxygen.SetCurrent((int)oxygenCurrent);
	}

	public void UpdateHpObh(int health)
	{
		barHPobj.SetCurrent(health);
	}

	public void UpdateWater()
	{
		waterCurrent = Mathf.Clamp(waterCurrent, 0, waterMax);
		if (barWater != null)	// if water exists
		{
			barWater.SetCurrent((int)waterCurrent);
		}
	}

	// Public Methods
	public void ChangeHealth(float amount)
	{
		// A zero amount plays no flash but still refreshes health.
		if (amount < 0)
		{
			redEffectAnimator.SetTrigger("AnimateRed");
		}
		else if (amount > 0)
		{
			redEffectAnimator.SetTrigger("AnimateGreen");
		}
		healthCurrent += amount;
		UpdateHealth();
	}

	public void ChangeEnergy(float amount)
	{
		if (useEnergy)
		{
			energyCurrent += amount;
			UpdateEnergy();
		}
	}

	public void ChangeFulness(float amount)
	{
		if (useFulness)
		{
			fulnessCurrent += amount;
			// Health is lost only when a negative change leaves fulness below 0, and the loss is
			// the whole amount, not the overshoot; e.g. fulness 5 and amount -10 costs 10 health
			// before fulness is clamped to 0.
			if (fulnessCurrent < 0 && amount < 0)
			{
				ChangeHealth(amount);
			}
			UpdateFulness();
		}
	}

	public void ChangeOxygen(float amount)
	{
		if (useOxygen)
		{
			oxygenCurrent += amount;
			// Same rule as ChangeFulness: a negative change ending below 0 costs its whole amount
			// in health.
			if (oxygenCurrent < 0 && amount < 0)
			{
				ChangeHealth(amount);
			}
			UpdateOxygen();
		}
	}

	public void ChangeWater(float amount)
	{
		if (useWater)
		{
			waterCurrent += amount;
			if (waterCurrent < 0 && amount < 0)
			{
				// Same rule as ChangeFulness, applied to water.
				ChangeHealth(amount);
			}
			UpdateWater();
		}
	}

	public void ChangeStats(float health, float energy, float fulness, float oxygen, float water)
	{
		// Each part goes through its own Change method, so disabled stats are skipped and any
		// health loss they cause applies in this order.
		ChangeHealth(health);

		ChangeEnergy(energy);

		ChangeFulness(fulness);

		ChangeOxygen(oxygen);

		ChangeWater(water);
	}

	/// <summary>
	/// Per-second energy change in water, where the default value drains, and out of water, where
	/// it restores; read by UpdateStats.
	/// </summary>
	public float EnergyDeltaInSpace = -.14f;
	public float EnergyRestoreBase = 10f;
}
