/*
 * Defines a set of narrative choice events. Each one is a nested EventInfo subclass that hands its
 * ID and text key to the base constructor and then fills the inherited options list with
 * EventOption entries. Each option holds a private reward method. When that method is called with
 * an EventUIManager, it builds a new list of weighted outcomes, and each outcome pairs a text key
 * with the Command objects it runs (currency, health, max health, heat, bonus damage, module or
 * pilot changes). In every list shown, the outcome weights add up to 100. Each event also exposes
 * a static New factory that matches the EventInfoConstructor delegate declared at the bottom, and
 * most pair it with a static WEIGHT_DATA record. A few events nest follow-up choices through
 * chainedOptions, and two hand themselves to unlock commands that lead to later content.
 */
using System.Collections.Generic;

public class Events
{
	#region EventMinas 01

	///<summary>
	///SPANISH: 01 - Asteroides Mina!
	///</summary>
    public class Event01AsteroidesMina : EventInfo
    {
        /// <summary>
        /// Text key for the event body. It must be const (or static) because the constructor
        /// initializer below runs before the instance exists and cannot read instance members.
        /// </summary>
        private const string MY_TEXT = "Event01AsteroidesMina_Text";
        /// <summary>
        /// ID is a getter that returns a literal rather than a static field. The base call and the
        /// WEIGHT_DATA initializer therefore both see the string regardless of the order in which
        /// static members are declared. The same string is what WEIGHT_DATA registers.
        /// </summary>
        public static string ID { get { return "event_asteroidesMina_ID"; } }
        /// <summary>
        /// The constructor is private, so outside code can only obtain an instance through New. The
        /// base receives the ID, the text key and null as its third argument.
        /// </summary>
        private Event01AsteroidesMina() : base(ID, MY_TEXT, null)
        {
            // options is assigned in the body, after the base constructor has finished, so it
            // replaces whatever the base left there. List order fixes option order. Each option
            // gets this event, a label key and a method group. The reward methods are not run
            // here; they run only when the option invokes them.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionInvestigate",Option1_Reward),
                new EventOption(this, "EventOptionIgnore",Option2_Reward),
            };
        }

        /// <summary>
        /// Factory with no parameters that returns EventInfo, matching EventInfoConstructor. Every
        /// call creates a separate event with its own options list, so no state carries over
        /// between uses.
        /// </summary>
        public static EventInfo New()
        { return new Event01AsteroidesMina(); }        

        /// <summary>
        /// Rebuilds the outcome list on every call, so Command objects are never shared between
        /// calls. characterAffected is not declared in this class and is read when this method
        /// runs, not when the event is constructed. Every command in this class takes 0f as its
        /// first argument.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option1_Reward(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 65 out of a total of 100: investigating adds 500 run currency. If outcomes
            // are drawn in proportion to weight, this branch comes up 65 times in 100.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(65, "Event01AsteroidesMina_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 500),
            }));
            // The remaining weight of 35 (65 + 35 = 100) removes 800 health from characterAffected
            // instead of paying out, so investigating trades a likely gain against a sizeable
            // loss.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(35, "Event01AsteroidesMina_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 800, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Ignoring has a single outcome of weight 100, so it is certain and runs only the
        /// no-effect command with the shared EventKeyNothingHappens text key.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option2_Reward(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "EventKeyNothingHappens"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Static readonly, so it is built once when the class is first used. It carries the ID,
        /// weight 25, Acts.ALLACTS and the New method group. Passing the factory rather than an
        /// instance lets each invocation produce a fresh event. Every WEIGHT_DATA in this class
        /// uses the same weight of 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventMinas 14

	///<summary>
	///SPANISH: 14 - Ayuda en combate
	///</summary>
    public class Event14AyudaEnCombate : EventInfo
    {
        /// <summary>
        /// Text key for this event's body, resolved elsewhere from this string.
        /// </summary>
        private const string MY_TEXT = "Event14AyudaEnCombate_Text";
        public static string ID { get { return "event_ayudaEnCombate_ID"; } }
        /// <summary>
        /// Private, like most constructors here; instances come through New.
        /// </summary>
        private Event14AyudaEnCombate() : base(ID, MY_TEXT, null)
        {
            // Only one option is offered, so this event has no decline path.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward),
            };
        }

        public static EventInfo New()
        { return new Event14AyudaEnCombate(); }

        /// <summary>
        /// The reward method for the sole option; it rebuilds its list on each call.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Single certain outcome: restores 500 health to characterAffected, as read at the
            // moment this method runs.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event14AyudaEnCombate_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthAdd(0f, eventUiManager, 500, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Registered for all acts with the common weight of 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventMinas 24

	///<summary>
	///SPANISH: 24 - Bioingeniería militar
	///</summary>
    public class Event24BioingenieriaMilitar : EventInfo
    {
        /// <summary>
        /// The text key is Event24Bioingenieria_Text, shorter than the class name, and its outcome
        /// keys follow the same short form.
        /// </summary>
        private const string MY_TEXT = "Event24Bioingenieria_Text";
        public static string ID { get { return "event_bioingenieriaMilitar_ID"; } }
        /// <summary>
        /// Two options: Try takes the gamble and Ignore leaves the mech unchanged.
        /// </summary>
        private Event24BioingenieriaMilitar() : base(ID, MY_TEXT, null)
        {
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionTry",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event24BioingenieriaMilitar(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // The gamble's two outcomes are equally weighted and mirror each other in sign.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Split 50/50 between +200 and −200 max health. The proportional average is 0.5×200 +
            // 0.5×(−200) = 0, so trying is a pure gamble with no expected gain.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event24Bioingenieria_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, 200, characterAffected),
            }));
            // The same MaxHealthChange command handles losses: only the sign of the amount (−200)
            // makes this outcome a penalty.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event24Bioingenieria_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, -200, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Declining is risk-free here.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // One certain outcome that runs only the no-effect command.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Available in all acts with weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventMinas 25

	///<summary>
	///SPANISH: 25 - El enemigo de mi enemigo...
	///</summary>
    public class Event25ElEnemigoDeMiEnemigo : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event25ElEnemigoDeMiEnemigo_Text";
        public static string ID { get { return "event_elEnemigoDeMiEnemigo_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event25ElEnemigoDeMiEnemigo() : base(ID, MY_TEXT, null)
        {
            // Accept leads to a module gamble and Ignore to a smaller health risk.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event25ElEnemigoDeMiEnemigo(); }
        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Both outcomes touch modules, in opposite directions.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // On this half of the weight, two commands run as one outcome: a module levels up and
            // 200 currency is removed, listed in that order. The upgrade therefore always comes
            // with its cost.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event25ElEnemigoDeMiEnemigo_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 200),
            }));
            // The other half levels a module down and takes no currency, so accepting never both
            // loses a level and pays.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event25ElEnemigoDeMiEnemigo_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLevelDownModule(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Declining is not free of risk in this event.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 75 out of 100 leaves everything unchanged.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(75, "Event25ElEnemigoDeMiEnemigo_Opt2A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            // The remaining 25 removes 500 health from characterAffected, so ignoring still costs
            // health one time in four under proportional draws.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(25, "Event25ElEnemigoDeMiEnemigo_Opt2B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 500, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Weight 25 across all acts.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventMinas 30

	///<summary>
	///SPANISH: 30 - El trilero
	///</summary>
    public class Event30ElTrilero : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event30ElTrilero_Text";
        public static string ID { get { return "event_elTrilero_ID"; } }
        /// <summary>
        /// Private constructor; New is the only outside entry.
        /// </summary>
        private Event30ElTrilero() : base(ID, MY_TEXT, null)
        {
            // Accept plays the game and Ignore walks away.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event30ElTrilero(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Two currency-only outcomes with unequal weights.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 34 against 66: gain 1000 currency about a third of the time, or lose 400
            // about two thirds of the time. The proportional average is 0.34×1000 − 0.66×400 = 340
            // − 264 = +76 currency per play.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(34, "Event30ElTrilero_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 1000),
            }));
            // The losing branch, 66 out of 100, removes 400 run currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(66, "Event30ElTrilero_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 400),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Ignoring is certain and has no effect.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Uses its own Opt2 text key even though nothing happens.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event30ElTrilero_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Registered for all acts with weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventMinas 34

	///<summary>
	///SPANISH: 34 - Sonda espacial
	///</summary>
    public class Event34SondaEspacial : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event34SondaEspacial_Text";
        public static string ID { get { return "event_sondaEspacial_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event34SondaEspacial() : base(ID, MY_TEXT, null)
        {
            // Advance and Shoot both lean towards a payout, with different risks.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAdvance",Option_Reward1),
                new EventOption(this, "EventOptionShoot",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event34SondaEspacial(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Advancing risks nothing but time.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 25 leaves everything unchanged and weight 75 pays 400, so the proportional
            // average is 0.75×400 = 300 currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(25, "Event34SondaEspacial_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            // This payout uses the key ending Opt1C, and the Shoot option reuses that same key for
            // its 800 payout. Both show the same text while the amounts differ.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(75, "Event34SondaEspacial_Opt1C"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 400),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Shooting raises both stakes.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 30 removes 1000 health, against advancing's no-loss outcome. The key ending
            // Opt1B is used only here.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(30, "Event34SondaEspacial_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 1000, characterAffected),
            }));
            // Weight 70 pays 800, double advancing's 400, under the shared Opt1C key.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(70, "Event34SondaEspacial_Opt1C"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 800),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// All acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventMinas 35

	///<summary>
	///SPANISH: 35 - Caja Misteriosa
	///</summary>
    public class Event35CajaMisteriosa : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event35CajaMisteriosa_Text";
        public static string ID { get { return "event_cajaMisteriosa_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event35CajaMisteriosa() : base(ID, MY_TEXT, null)
        {
            // Accept opens the box and Ignore leaves it.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event35CajaMisteriosa(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Opening the box is weighted against the player.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 25 grants a module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(25, "Event35CajaMisteriosa_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
            }));
            // Weight 75 removes 300 health from characterAffected. The key ends in Opt1C; the
            // Opt1B key belongs to the ignore option.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(75, "Event35CajaMisteriosa_Opt1C"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 300, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Ignoring is certain and harmless.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Uses the key ending Opt1B, which no other outcome in this event uses.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event35CajaMisteriosa_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// All acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventMinas 42

	///<summary>
	///SPANISH: 42 - Mensajes de odio
	///</summary>
    public class Event42MensajesDeOdio : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event42MensajesDeOdio_Text";
        public static string ID { get { return "event_mensajesDeOdio_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event42MensajesDeOdio() : base(ID, MY_TEXT, null)
        {
            // A single option, so the loss below cannot be avoided once this event is shown.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward),
            };
        }

        public static EventInfo New()
        { return new Event42MensajesDeOdio(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward(EventUIManager eventUiManager)
        {
            // Builds a list with one certain penalty.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: a module is lost.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event42MensajesDeOdio_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLoseModule(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// All acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventMinas 44

	///<summary>
	///SPANISH: 44 - Paquete de Ayuda
	///</summary>
    public class Event44PaqueteDeAyuda : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event44PaqueteDeAyuda_Text";
        public static string ID { get { return "event_paqueteDeAyuda_ID"; } }

        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event44PaqueteDeAyuda() : base(ID, MY_TEXT, null)
        {
            // A single accept option, whose outcomes are all beneficial.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward),
            };
        }

        public static EventInfo New()
        { return new Event44PaqueteDeAyuda(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward(EventUIManager eventUiManager)
        {
            // Three positive outcomes in a single list.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weights 20, 40 and 40 sum to 100. The rarest outcome (20) grants a whole new module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(20, "Event44PaqueteDeAyuda_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
            }));
            // Weight 40: an existing module levels up instead.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(40, "Event44PaqueteDeAyuda_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
            }));
            // Weight 40: adds 50 bonus damage to characterAffected, read when this method runs.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(40, "Event44PaqueteDeAyuda_Opt3"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechBonusDamageChange(0f, eventUiManager, 50, characterAffected),
            }));

            return effectsAndProbabilities;
        }
        /// <summary>
        /// All acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventMinas 45

	///<summary>
	///SPANISH: 45 - No te fíes de un Robot
	///</summary>
    public class Event45NoTeFiesDeUnRobot : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event45NoTeFiesDeUnRobot_Text";
        public static string ID { get { return "event_noTeFiesDeUnRobot_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event45NoTeFiesDeUnRobot() : base(ID, MY_TEXT, null)
        {
            // Fix carries a cost and Ignore does not.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionFix",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event45NoTeFiesDeUnRobot(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Fixing has one certain outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 350 health, with no gain in this list.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event45NoTeFiesDeUnRobot_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 350, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Ignoring is certain and has no effect.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Has its own Opt2 text key.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event45NoTeFiesDeUnRobot_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// All acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventMinas

	#region EventCiudad 2

    ///<summary>
    ///SPANISH: 02 - Sospechas    
    ///</summary>
    public class Event02Sospechas : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event02Sospechas_Text";
        public static string ID { get { return "event_sospechas_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event02Sospechas() : base(ID, MY_TEXT, null)
        {
            // Investigate gambles currency and Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionInvestigate",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event02Sospechas(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Both outcomes are pure currency, so they can be averaged directly.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Split 50/50: +750 or −400. The proportional average is 0.5×750 − 0.5×400 = 375 − 200
            // = +175 currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event02Sospechas_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 750),
            }));
            // The losing half removes 400 run currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event02Sospechas_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 400),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Registered with Acts.ACT1 instead of ALLACTS, still at weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT1, New);
    }
	#endregion EventCiudad

	#region EventCiudad 3

	///<summary>
	///SPANISH: 03 - Tiroteo
	///</summary>
    public class Event03Tiroteo : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event03Tiroteo_Text";
        public static string ID { get { return "event_tiroteo_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event03Tiroteo() : base(ID, MY_TEXT, null)
        {
            // Fight and Hide. Only Fight has any effect.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionFight",Option_Reward1),
                new EventOption(this, "EventOptionHide",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event03Tiroteo(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Fighting mixes a damage reward with a health risk.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 60 adds 100 bonus damage to characterAffected.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(60, "Event03Tiroteo_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechBonusDamageChange(0f, eventUiManager, 100, characterAffected),
            }));
            // Weight 40 removes 400 health instead. The two branches never combine.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(40, "Event03Tiroteo_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 400, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Hiding is certain and has no effect.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT1, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT1, New);
    }
	#endregion EventCiudad

	#region EventCiudad 5

	///<summary>
	///SPANISH: 05 - Información enemiga
	///</summary>
    public class Event05InformacionEnemiga : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event05InformacionEnemiga_Text";
        public static string ID { get { return "event_informacionEnemiga_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event05InformacionEnemiga() : base(ID, MY_TEXT, null)
        {
            // Send gives a certain upgrade and Sell gives a random amount of currency.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionSend",Option_Reward1),
                new EventOption(this, "EventOptionSell",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event05InformacionEnemiga(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Sending is deterministic.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: levels up a module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event05InformacionEnemiga_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Selling always pays; only the amount varies.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // All three outcomes share one text key and differ only in amount. Weights 20, 30 and
            // 50 pay 100, 750 and 500 respectively.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(20, "Event05InformacionEnemiga_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 100),
            }));
            // Weighted average across the three: 0.2×100 + 0.3×750 + 0.5×500 = 20 + 225 + 250 =
            // 495 currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(30, "Event05InformacionEnemiga_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 750),
            }));
            // The most likely outcome (weight 50) pays 500, close to that average.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event05InformacionEnemiga_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 500),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT1, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT1, New);
    }
	#endregion EventCiudad

    #region EventCiudad 9

    ///<summary>
    ///SPANISH: 09 - Isaac Inder 01
    ///</summary>
    public class Event09IsaacInder01 : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event09IsaacInder01_Text";
        /// <summary>
        /// The ID string spells the name as issacInder1, and that exact string is what WEIGHT_DATA
        /// registers.
        /// </summary>
        public static string ID { get { return "event_issacInder1_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event09IsaacInder01() : base(ID, MY_TEXT, null)
        {
            // Investigate pays currency to move the story on; Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionInvestigate",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event09IsaacInder01(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // One certain outcome carrying two commands.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 400 currency and adds an unlock command. Unlike the other
            // commands, the unlock command receives this event instance rather than
            // eventUiManager.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event09IsaacInder01_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 400),
                new EventCommandsEffects.EventCommandUnlockIsaacInderNextEvent(0f, this),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT1, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT1, New);
    }
    #endregion EventCiudad

	#region EventCiudad 46

    ///<summary>
    ///SPANISH: 46 - Isaac Inder 02
    ///</summary>
    public class Event10IsaacInder02 : EventInfo
    {
        /// <summary>
        /// The keys use the Event46IsaacInder03 form and the ID is event_issacInder3_ID. Code that
        /// matches by ID must use this string, not the class name.
        /// </summary>
        private const string MY_TEXT = "Event46IsaacInder03_Text";
        public static string ID { get { return "event_issacInder3_ID"; } }
        /// <summary>
        /// Public, unlike most constructors in this class, so the event can be created directly as
        /// well as through New.
        /// </summary>
        public Event10IsaacInder02() : base(ID, MY_TEXT, null)
        {
            // Three options, each tied to a single certain outcome below.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionDeceive",Option_Reward1),
                new EventOption(this, "EventOptionFight",Option_Reward2),
                new EventOption(this, "EventOptionAccept", Option_Reward3)
            };
        }

        public static EventInfo New()
        { return new Event10IsaacInder02(); }

        /// <summary>
        /// Deceive outcome.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: adds 200 currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event46IsaacInder03_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 200),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Fight outcome.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: grants a module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event46IsaacInder03_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Accept outcome.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward3(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: unlocks a pilot. Modules.IsaacPilotEntity.New() runs each time this
            // method is called, so each call gives the command its own pilot object.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event46IsaacInder03_Opt3"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandUnlockPilot(0f, eventUiManager, Modules.IsaacPilotEntity.New()),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// Registered for all acts, unlike Event09IsaacInder01's ACT1.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
	}
	#endregion Event46

	#region EventClimax 19

	///<summary>
	///SPANISH: 19 - Comunicaciones
	///</summary>
    public class Event19Comunicaciones : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event19Comunicaciones_Text";
        public static string ID { get { return "event_comunicaciones_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event19Comunicaciones() : base(ID, MY_TEXT, null)
        {
            // Help gambles and Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionHelp",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event19Comunicaciones(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Helping offers a small payout against a larger health loss.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Split 50/50: +100 currency or −300 health. These are different resources, so the two
            // cannot be netted against each other.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event19Comunicaciones_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 100),
            }));
            // The losing half removes 300 health from characterAffected.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event19Comunicaciones_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 300, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT1, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT1, New);
    }
	#endregion EventClimax

	#region EventClimax 22

	///<summary>
	///SPANISH: 22 - Vertedero Espacial
	///</summary>
    public class Event22VertederoEspacial : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event22VertederoEspacial_Text";
        public static string ID { get { return "event_vertederoEspacial_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event22VertederoEspacial() : base(ID, MY_TEXT, null)
        {
            // Accept swaps the chassis and Ignore keeps it.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event22VertederoEspacial(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Accepting is deterministic.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: a chassis change applied to characterAffected. The command takes no
            // amount, only the UI manager and the character.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event22VertederoEspacial_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandChangeChasis(0f, eventUiManager, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Ignoring is certain.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Has its own Opt2 key, unlike the events that leave the key empty.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event22VertederoEspacial_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }
        /// <summary>
        /// ACT1, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT1, New);
    }
	#endregion EventClimax

	#region EventCLimax 28

	///<summary>
	///SPANISH: 28 - Restos mecánicos
	///</summary>
    public class Event28RestosMecanicos : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event28RestosMecanicos_Text";
        public static string ID { get { return "event_restosMecanicos_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event28RestosMecanicos() : base(ID, MY_TEXT, null)
        {
            // The single Advance option gives a guaranteed reward.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAdvance",Option_Reward),
            };
        }

        public static EventInfo New()
        { return new Event28RestosMecanicos(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward(EventUIManager eventUiManager)
        {
            // One certain outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: raises max health by 200.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event28RestosMecanicos_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, 200, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT1, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT1, New);
    }
	#endregion EventClimax

	#region EventClimax 39

	///<summary>
	///SPANISH: 39 - Horizonte Final
	///</summary>
    public class Event39HorizonteFinal : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event39HorizonteFinal_Text";
        public static string ID { get { return "event_horizonteFinal_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event39HorizonteFinal() : base(ID, MY_TEXT, null)
        {
            // Only Enter is offered, so one of the two outcomes below always applies.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionEnter",Option_Reward)
            };
        }

        public static EventInfo New()
        { return new Event39HorizonteFinal(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward(EventUIManager eventUiManager)
        {
            // An even split between a loss and a combined boost.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 50 removes 150 health.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event39HorizonteFinal_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 150, characterAffected),
            }));
            // Weight 50 raises max health by 200 and then adds 200 health. Both commands belong to
            // one outcome and are listed in that order.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event39HorizonteFinal_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, 200, characterAffected),
                new EventCommandsEffects.EventCommandHealthAdd(0f, eventUiManager, 200, characterAffected),
            }));

            return effectsAndProbabilities;
        }
        /// <summary>
        /// Registered for all acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventClimax

	#region EventFango 4

	///<summary>
	///SPANISH: 04 - Refrigeración
	///</summary>
    public class Event04Refrigeracion : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event04Refrigeracion_Text";
        public static string ID { get { return "event_refrigeracion_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event04Refrigeracion() : base(ID, MY_TEXT, null)
        {
            // Try gambles max heat and Ignore leaves it unchanged.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionTry",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event04Refrigeracion(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // A symmetric heat gamble.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Split 50/50 between +100 and −100 max heat, so the proportional average change is
            // zero.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event04Refrigeracion_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHeatChange(0f, eventUiManager, 100, characterAffected),
            }));
            // A negative amount through the same MaxHeatChange command produces the loss.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event04Refrigeracion_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHeatChange(0f, eventUiManager, -100, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }

        /// <summary>
        /// Registered with Acts.ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 6

	///<summary>
	///SPANISH: 06 - Mantenimiento fallido
	///</summary>
    public class Event06MantenimientoFallido : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event06MantenimientoFallido_Text";
        public static string ID { get { return "event_mantenimientoFallido_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event06MantenimientoFallido() : base(ID, MY_TEXT, null)
        {
            // Only Sell is offered, so the trade below is forced.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionSell",Option_Reward)
            };
        }

        public static EventInfo New()
        { return new Event06MantenimientoFallido(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward(EventUIManager eventUiManager)
        {
            // One outcome that combines a loss and a gain.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: a module levels down and 500 currency is added, both in the same
            // outcome.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLevelDownModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 500),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 7

	///<summary>
	///SPANISH: 07 - Armamento enemigo
	///</summary>
    public class Event07ArmamentoEnemigo : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event07ArmamentoEnemigo_Text";
        public static string ID { get { return "event_armamentoEnemigo_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event07ArmamentoEnemigo() : base(ID, MY_TEXT, null)
        {
            // Try gambles on module level and Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionTry",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event07ArmamentoEnemigo(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Both outcomes change a module level, in opposite directions.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 30 levels a module down. Neither outcome here has a text key, unlike most
            // gambles in this class.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(30, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLevelDownModule(0f, eventUiManager),
            }));
            // Weight 70 levels a module up. Under proportional draws the average is 0.7 − 0.3 =
            // +0.4 levels per attempt.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(70, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }
        /// <summary>
        /// ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 13

	///<summary>
	///SPANISH: 13 - Control fronterizo
	///</summary>
    public class Event13ControlFronterizo : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event13ControlFronterizo_Text";
        public static string ID { get { return "event_controlFronterizo_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event13ControlFronterizo() : base(ID, MY_TEXT, null)
        {
            // Both options cost currency, so every path through this event spends some.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionPay",Option_Reward1),
                new EventOption(this, "EventOptionPayDouble",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event13ControlFronterizo(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Pay: one certain charge.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 200 currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 200),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Pay double: one certain charge.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 400 currency, twice the first option's 200. This is the only
            // outcome in the event with a text key.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event13ControlFronterizo_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 400),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 16

	///<summary>
	///SPANISH: 16 - Piratas Espaciales
	///</summary>
    public class Event16PiratasEspaciales : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event16PiratasEspaciales_Text";
        public static string ID { get { return "event_piratasEspaciales_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event16PiratasEspaciales() : base(ID, MY_TEXT, null)
        {
            // Three options (Accept, Fight, Flee), and only Fight can gain anything.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionFight",Option_Reward2),
                new EventOption(this, "EventOptionFlee",Option_Reward3)
            };
        }

        public static EventInfo New()
        { return new Event16PiratasEspaciales(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Accepting costs currency and a module together.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 100 currency and then loses a module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event16PiratasEspaciales_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 100),
                new EventCommandsEffects.EventCommandLoseModule(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Fighting has three outcomes that mix currency and health.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 40: loses 200 currency and 100 health.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(40, "Event16PiratasEspaciales_Opt2A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 200),
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 100, characterAffected),
            }));
            // Weight 40: gains 500 currency but still loses 100 health. Taken with the previous
            // outcome, 80 out of 100 cost 100 health.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(40, "Event16PiratasEspaciales_Opt2B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 500),
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 100, characterAffected),
            }));
            // Weight 20: gains 500 currency with no health loss. Together with the previous
            // outcome, 60 out of 100 pay 500.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(20, "Event16PiratasEspaciales_Opt2C"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 500),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward3(EventUIManager eventUiManager)
        {
            // Fleeing gives up a module for certain.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: loses a module with no currency change.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event16PiratasEspaciales_Opt3"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLoseModule(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 17

	///<summary>
	///SPANISH: 17 - Entre nosotros...
	///</summary>
    public class Event17EntreNosotros : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event17EntreNosotros_Text";
        public static string ID { get { return "event_entreNosotros_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event17EntreNosotros() : base(ID, MY_TEXT, null)
        {
            // Flee and Fight. Fighting carries the rarer but larger risk.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionFlee",Option_Reward1),
                new EventOption(this, "EventOptionFight",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event17EntreNosotros(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Fleeing favours the penalty.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 70 removes 300 health.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(70, "Event17EntreNosotros_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 300, characterAffected),
            }));
            // Weight 30 raises max heat by 50 instead.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(30, "Event17EntreNosotros_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHeatChange(0f, eventUiManager, 50, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Fighting favours the reward.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 95 raises max health by 150.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(95, "Event17EntreNosotros_Opt2A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, 150, characterAffected),
            }));
            // Weight 5 removes 1000 health, a one-in-twenty chance under proportional draws.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(5, "Event17EntreNosotros_Opt2B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 1000, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 18

	///<summary>
	///SPANISH: 18 - Alto voltaje
	///</summary>
    public class Event18AltoVoltaje : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event18AltoVoltaje_Text";
        public static string ID { get { return "event_altoVoltaje_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event18AltoVoltaje() : base(ID, MY_TEXT, null)
        {
            // Try gambles max heat and Ignore leaves it.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionTry",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event18AltoVoltaje(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // A symmetric gamble, larger than Event04Refrigeracion's ±100.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Split 50/50 between +150 and −150 max heat, so the average change is zero.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event18AltoVoltaje_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHeatChange(0f, eventUiManager, 150, characterAffected),
            }));
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event18AltoVoltaje_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHeatChange(0f, eventUiManager, -150, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 20

	///<summary>
	///SPANISH: 20 - Operación Megacorporación
	///</summary>
    public class Event20Megacorporacion : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event20Megacorporacion_Text";
        public static string ID { get { return "event_megacorporacion_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event20Megacorporacion() : base(ID, MY_TEXT, null)
        {
            // Accept gives a certain payout, and Fight a spread of module and health outcomes.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionFight",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event20Megacorporacion(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Accepting is deterministic.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: adds 300 currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event20Megacorporacion_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 300),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Fighting has three outcomes with weights summing to 100.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 50 grants a module. The key ending Opt2AB covers this half.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event20Megacorporacion_Opt2AB"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
            }));
            // Weight 25 loses a module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(25, "Event20Megacorporacion_Opt2C"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLoseModule(0f, eventUiManager),
            }));
            // Weight 25 removes 400 health. Half of all fight outcomes are therefore losses.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(25, "Event20Megacorporacion_Opt2D"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 400, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 31

	///<summary>
	///SPANISH: 31 - El Ché Guevara
	///</summary>
    public class Event31ElCGuevara01 : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event31ElCGuevara01_Text";
        public static string ID { get { return "event_elCGuevara1_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event31ElCGuevara01() : base(ID, MY_TEXT, null)
        {
            // Accept leads into the second part of this story; Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event31ElCGuevara01(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Accepting pays up front and then unlocks the follow-up.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Two separate LoseModule commands cost two modules. The unlock command then receives
            // this event and a new Event32ElCGuevara02, built each time this method runs. That
            // direct construction relies on Event32ElCGuevara02's public constructor, because a
            // sibling nested class cannot reach a private one.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event31ElCGuevara01_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLoseModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandLoseModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandUnlockNextEventPart(0f, eventUiManager, this, new Event32ElCGuevara02()),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }
        /// <summary>
        /// ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 32

	///<summary>
	///SPANISH: 32 - El Ché Guevara 2
	///</summary>
    public class Event32ElCGuevara02 : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event32ElCGuevara02_Text";
        public static string ID { get { return "event_elCGuevara2_ID"; } }
        /// <summary>
        /// Public so that Event31ElCGuevara01 can construct it. The class declares no WEIGHT_DATA,
        /// so in this class it is reached only through that unlock command or through New.
        /// </summary>
        public Event32ElCGuevara02() : base(ID, MY_TEXT, null)
        {
            // A single Accept option.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward)
            };
        }

        public static EventInfo New()
        { return new Event32ElCGuevara02(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward(EventUIManager eventUiManager)
        {
            // The list holds three commands in one outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: three separate LevelUpModule commands, each worth one level, against the
            // two modules lost in Event31ElCGuevara01.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event32ElCGuevara02_Op1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }
    }
	#endregion EventFango

	#region EventFango 36

	///<summary>
	///SPANISH: 36 - Inspección Técnica
	///</summary>
    public class Event36InspeccionTecnica : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event36InspeccionTecnica_Text";
        public static string ID { get { return "event_inspeccionTecnica_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event36InspeccionTecnica() : base(ID, MY_TEXT, null)
        {
            // Accept risks a module, while Bribe pays a fixed amount.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionBribe",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event36InspeccionTecnica(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Accepting is an even gamble.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 50 loses a module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event36InspeccionTecnica_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLoseModule(0f, eventUiManager),
            }));
            // Weight 50 leaves everything unchanged, under the key ending Opt1B.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event36InspeccionTecnica_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Bribing is certain.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100 removes 400 currency and reuses accept's Opt1B key, so it shows the same
            // text as accept's no-loss outcome.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event36InspeccionTecnica_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 400),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// Registered for all acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventFango

	#region EventFango 38

	///<summary>
	///SPANISH: 38 - A caballo regalado
	///</summary>
    public class Event38ACaballoRegalado : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event38ACaballoRegalado_Text";
        public static string ID { get { return "event_aCaballoRegalado_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event38ACaballoRegalado() : base(ID, MY_TEXT, null)
        {
            // Accept gambles and Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event38ACaballoRegalado(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // An even split between a double upgrade and a double loss.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 50: two LevelUpModule commands, two levels in total.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event38ACaballoRegalado_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
            }));
            // Weight 50: loses a module and removes 200 currency together.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event38ACaballoRegalado_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandLoseModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 200),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Has its own Opt2 key.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event38ACaballoRegalado_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// All acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventFango

	#region EventFango 40

	///<summary>
	///SPANISH: 40 - El Artefacto
	///</summary>
    public class Event40ElArtefacto : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event40ElArtefacto_Text";
        public static string ID { get { return "event_elArtefacto_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event40ElArtefacto() : base(ID, MY_TEXT, null)
        {
            // The follow-up options go into a local list first, because the initializer below
            // assigns it. They are not in options themselves and are reachable only through the
            // Accept option's chainedOptions.
            List<EventOption> chainedOptions = new List<EventOption>();
            // Each chained option is bound to this event and to its own reward method, just like a
            // top-level option.
            chainedOptions.Add(new EventOption(this, "EventOptionInvertedTriangle",Option_Reward1_1));
            chainedOptions.Add(new EventOption(this, "EventOptionStarOfDavid",Option_Reward1_2));
            chainedOptions.Add(new EventOption(this, "EventOptionCross",Option_Reward1_3));

            // Top-level list: Accept carries the chained choices and Exit ends the event.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1)
                {
                    // An object initializer sets chainedOptions after the EventOption constructor
                    // has run. Exit gets no chained list.
                    chainedOptions = chainedOptions,
                },
                new EventOption(this, "EventOptionExit",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event40ElArtefacto(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Accepting has no effect of its own.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100 with a no-effect command. Its text key leads into the three chained
            // choices.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event40ElArtefacto_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// Chained choice: inverted triangle.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward1_1(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: adds 300 currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event40ElArtefacto_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 300),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// Chained choice: star.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward1_2(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: no effect.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event40ElArtefacto_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// Chained choice: cross.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward1_3(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: lowers max heat by 100 and adds 800 currency. This is the largest payout
            // of the three, traded against heat capacity.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event40ElArtefacto_Opt1C"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHeatChange(0f, eventUiManager, -100, characterAffected),
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 800),
            }));
            return effectsAndProbabilities;
        }

        /// <summary>
        /// Exiting is certain.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100 with the shared EventKeyNothingHappens key, the same key
            // Event01AsteroidesMina uses for ignoring.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "EventKeyNothingHappens"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// ACT2, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT2, New);
    }
	#endregion EventFango

	#region EventFango 41

	///<summary>
	///SPANISH: 41 - Lluvia de Estrellas
	///</summary>
    public class Event41LluviaDeEstrellas : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event41LluviaDeEstrellas_Text";
        public static string ID { get { return "event_lluviaDeEstrellas_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event41LluviaDeEstrellas() : base(ID, MY_TEXT, null)
        {
            // Two chained follow-ups, Advance and Fight, both attached below to the single
            // top-level option.
            List<EventOption> chainedOptions = new List<EventOption>();
            chainedOptions.Add(new EventOption(this, "EventOptionAdvance",Option_Reward1_1));
            chainedOptions.Add(new EventOption(this, "EventOptionFight",Option_Reward1_2));

            // The only top-level option is Advance, and it carries the chained pair, so this event
            // offers no way to decline at the first step.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAdvance",Option_Reward1)
                {
                    // Assigned through the object initializer, after construction of the option.
                    chainedOptions = chainedOptions,
                }
            };
        }

        public static EventInfo New()
        { return new Event41LluviaDeEstrellas(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Returns one certain outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100, no effect. The text key ending Opt1A introduces the chained choices.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event41LluviaDeEstrellas_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// Chained Advance.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward1_1(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 400 health for certain.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event41LluviaDeEstrellas_Opt1AA"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 400, characterAffected),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// Chained Fight: three outcomes under one shared text key.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward1_2(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 60 out of 100: nothing happens.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(60, "Event41LluviaDeEstrellas_Opt1AB"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            // Weight 30: adds 600 currency and grants a module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(30, "Event41LluviaDeEstrellas_Opt1AB"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 600),
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
            }));
            // Weight 10: four commands at once. Loses 1000 health but gains 800 currency, a module
            // level-up and a new module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(10, "Event41LluviaDeEstrellas_Opt1AB"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 1000, characterAffected),
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 800),
                new EventCommandsEffects.EventCommandLevelUpModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// All acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventFango

	#region EventForest 8

	///<summary>
	///SPANISH: 08 - La Maldición de Casandra
	///</summary>
    public class Event08MaldicionDeCassandra : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event08MaldicionDeCassandra_Text";
        public static string ID { get { return "event_laMaldicionDeCassandra_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event08MaldicionDeCassandra() : base(ID, MY_TEXT, null)
        {
            // Investigate gambles health and Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionInvestigate",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event08MaldicionDeCassandra(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // A symmetric health gamble.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Split 50/50 between +500 and −500 health on characterAffected, so the average change
            // is zero.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event08MaldicionDeCassandra_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthAdd(0f, eventUiManager, 500, characterAffected),
            }));
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event08MaldicionDeCassandra_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 500, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// Registered with Acts.ACT3, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT3, New);
    }
	#endregion EventForest

	#region EventForest 15

	///<summary>
	///SPANISH: 15 - El Imperio Decadente
	///</summary>
    public class Event15ElImperioDecadente : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event15ElImperioDecadente_Text";
        public static string ID { get { return "event_elImperioDecadente_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event15ElImperioDecadente() : base(ID, MY_TEXT, null)
        {
            // Investigate gambles and Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionInvestigate",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event15ElImperioDecadente(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Two outcomes with different kinds of effect.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 50 grants a module, under the key ending Opt1AB.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event15ElImperioDecadente_Opt1AB"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
            }));
            // Weight 50 lowers max health by only 50, a small penalty against a module gain.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event15ElImperioDecadente_Opt1C"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, -50, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// ACT3, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT3, New);
    }
	#endregion EventForest

	#region EventForest 21

	///<summary>
	///SPANISH: 21 - Nebulosa Misteriosa
	///</summary>
    public class Event21NebulosaMisteriosa : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event21NebulosaMisteriosa_Text";
        public static string ID { get { return "event_nebulosaMisteriosa_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event21NebulosaMisteriosa() : base(ID, MY_TEXT, null)
        {
            // Enter and Ignore each carry their own gamble.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionEnter",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event21NebulosaMisteriosa(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Both outcomes share one text key.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 50 for −100 and weight 50 for +150 max health. The proportional average is
            // 0.5×(−100) + 0.5×150 = +25.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event21NebulosaMisteriosa_Opt1AB"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, -100, characterAffected),
            }));
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event21NebulosaMisteriosa_Opt1AB"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, 150, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Unlike most ignore options, this one is not certain.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 50 leaves everything unchanged.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "EventKeyNothingHappens"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            // Weight 50 removes 400 health, so ignoring risks more health than entering does.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event21NebulosaMisteriosa_Opt2B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 400, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT3, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT3, New);
    }
	#endregion EventForest

	#region EventForest 23

	///<summary>
	///SPANISH: 23 - Mercancía Ilegal
	///</summary>
    public class Event23MercanciaIlegal : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event23MercanciaIlegal_Text";
        public static string ID { get { return "event_mercanciaIlegal_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event23MercanciaIlegal() : base(ID, MY_TEXT, null)
        {
            // Accept and Fight both cost health.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionFight",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event23MercanciaIlegal(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Accepting trades heavy damage for currency.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 1000 health and adds 900 currency, both in one outcome.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event23MercanciaIlegal_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 1000, characterAffected),
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 900),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Fighting has a smaller, certain cost.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 100 health.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event23MercanciaIlegal_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 100, characterAffected),
            }));
            return effectsAndProbabilities;
        }
    }
	#endregion EventForest

	#region EventForest 26

	///<summary>
	///SPANISH: 26 - Planeta Vertedero
	///</summary>
    public class Event26PlanetaVertedero : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event26PlanetaVertedero_Text";
        public static string ID { get { return "event_planetaVertedero_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event26PlanetaVertedero() : base(ID, MY_TEXT, null)
        {
            // Accept gambles two stats at once and Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionAccept",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event26PlanetaVertedero(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // The two outcomes are exact mirrors of each other.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Max health and max heat move in the same direction. The winning half adds 200 and
            // 150.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event26PlanetaVertedero_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, 200, characterAffected),
                new EventCommandsEffects.EventCommandMechMaxHeatChange(0f, eventUiManager, 150, characterAffected),
            }));
            // The losing half removes the same 200 and 150, so both stats fall together.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event26PlanetaVertedero_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, -200, characterAffected),
                new EventCommandsEffects.EventCommandMechMaxHeatChange(0f, eventUiManager, -150, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
    }
	#endregion EventForest

	#region EventForest 27

	///<summary>
	///SPANISH: 27 - ¿Contactos en la SMAP? Cerrar los ojos
	///</summary>
    public class Event27ContactosEnLaFaseRem : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event27ContactosEnLaFaseRem_Text";
        public static string ID { get { return "event_contactosEnLaFaseREM_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event27ContactosEnLaFaseRem() : base(ID, MY_TEXT, null)
        {
            // A single option, so the gamble below cannot be avoided.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionCloseEyes",Option_Reward)
            };
        }

        public static EventInfo New()
        { return new Event27ContactosEnLaFaseRem(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward(EventUIManager eventUiManager)
        {
            // One shared key covers both outcomes.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 15: +200 max health.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(15, "Event27ContactosEnLaFaseRem_Opt1ABCD"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, 200, characterAffected),
            }));
            // Weight 85: −200 max health. The proportional average is 0.15×200 − 0.85×200 = 30 −
            // 170 = −140, so this event lowers max health on average.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(85, "Event27ContactosEnLaFaseRem_Opt1ABCD"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, -200, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT3, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT3, New);
    }
	#endregion EventForest

	#region EventForest 29

	///<summary>
	///SPANISH: 29 - Hasta que se termine el tóner
	///</summary>
    public class Event29HastaQueSeTermineElToner : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event29HastaQueSeTermineElToner_Text";
        public static string ID { get { return "event_hastaQueSeTermineElToner_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event29HastaQueSeTermineElToner() : base(ID, MY_TEXT, null)
        {
            // Sell and Take are both deterministic.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionSell",Option_Reward1),
                new EventOption(this, "EventOptionTake",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event29HastaQueSeTermineElToner(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Selling has one certain outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: adds 250 currency.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event29HastaQueSeTermineElToner_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 250),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Taking has one certain outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 500 currency and raises max health by 200 together.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event29HastaQueSeTermineElToner_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandRunCurrencyRemove(0f, eventUiManager, 500),
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, 200, characterAffected),
            }));
            return effectsAndProbabilities;
        }

        /// <summary>
        /// ACT3, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT3, New);
    }
	#endregion EventForest

	#region EventForest 33

	///<summary>
	///SPANISH: 33 - Impresión... Fallida
	///</summary>
    public class Event33ImpresionFallida : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event33ImpresionFallida_Text";
        public static string ID { get { return "event_impresionFallida_ID"; } }
        /// <summary>
        /// Private constructor; built through New.
        /// </summary>
        private Event33ImpresionFallida() : base(ID, MY_TEXT, null)
        {
            // Shoot left and shoot right lead to identical outcome lists, so the choice does not
            // change the odds.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionShootLeft",Option_Reward1),
                new EventOption(this, "EventOptionShootRight",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event33ImpresionFallida(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // An even split between a module and heavy damage.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 50 grants a module.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event33ImpresionFallida_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
            }));
            // Weight 50 removes 1000 health.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event33ImpresionFallida_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 1000, characterAffected),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Same keys, weights and commands as the left option.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event33ImpresionFallida_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
            }));
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(50, "Event33ImpresionFallida_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 1000, characterAffected),
            }));

            return effectsAndProbabilities;
        }
        /// <summary>
        /// ACT3, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT3, New);
    }
	#endregion EventForest

	#region EventForest 37

	///<summary>
	///SPANISH: 37 - Fusión del núcleo de energía
	///</summary>
    public class Event37FusionDelNucleo : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event37FusionDelNucleo_Text";
        public static string ID { get { return "event_fusionDelNucleo_ID"; } }
        /// <summary>
        /// Private constructor; instances come from New.
        /// </summary>
        private Event37FusionDelNucleo() : base(ID, MY_TEXT, null)
        {
            // Try gambles and Ignore does nothing.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionTry",Option_Reward1),
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event37FusionDelNucleo(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // The reward is likely but the penalty is severe.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 25 removes 1000 health.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(25, "Event37FusionDelNucleo_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 1000, characterAffected),
            }));
            // Weight 75 grants a module and adds 800 currency together.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(75, "Event37FusionDelNucleo_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandWinModule(0f, eventUiManager),
                new EventCommandsEffects.EventCommandRunCurrencyAdd(0f, eventUiManager, 800),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Certain no-effect outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, ""
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// ACT3, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ACT3, New);
    }
	#endregion EventForest

	#region EventForest 43

	///<summary>
	///SPANISH: 43 - El precio de un clon
	///</summary>
    public class Event43ElPrecioDeUnClon : EventInfo
    {
        /// <summary>
        /// Body text key for this event.
        /// </summary>
        private const string MY_TEXT = "Event43ElPrecioDeUnClon_Text";
        public static string ID { get { return "event_elPrecioDeUnClon_ID"; } }
        /// <summary>
        /// Private constructor; New is the entry point.
        /// </summary>
        private Event43ElPrecioDeUnClon() : base(ID, MY_TEXT, null)
        {
            // Advance and Flee follow-ups, reachable only through the Try option below.
            List<EventOption> chainedOptions = new List<EventOption>();
            chainedOptions.Add(new EventOption(this, "EventOptionAdvance",Option_Reward1_1));
            chainedOptions.Add(new EventOption(this, "EventOptionFlee",Option_Reward1_2));

            // Try carries the chained pair. Ignore has none and ends the event.
            options = new List<EventOption>()
            {
                new EventOption(this, "EventOptionTry",Option_Reward1)
                {
                    // Assigned through the object initializer after the option is constructed.
                    chainedOptions = chainedOptions,
                },
                new EventOption(this, "EventOptionIgnore",Option_Reward2)
            };
        }

        public static EventInfo New()
        { return new Event43ElPrecioDeUnClon(); }

        //RewardOption
        private List<EventOption.effectsAndProbability> Option_Reward1(EventUIManager eventUiManager)
        {
            // Returns one certain outcome.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100, no effect. The text key ending Opt1 introduces the chained choices.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event43ElPrecioDeUnClon_Opt1"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandNothingHappens(0f, eventUiManager),
            }));

            return effectsAndProbabilities;
        }

        private List<EventOption.effectsAndProbability> Option_Reward2(EventUIManager eventUiManager)
        {
            // Ignoring costs health here.
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 500 health. Its key and command are the same as the chained Flee
            // outcome.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event43ElPrecioDeUnClon_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 500, characterAffected),
            }));
            return effectsAndProbabilities;
        }

        /// <summary>
        /// Chained Advance.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward1_1(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 80: raises max health by 1000.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(80, "Event43ElPrecioDeUnClon_Opt1A"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandMechMaxHealthChange(0f, eventUiManager, 1000, characterAffected),
            }));
            // Weight 20: removes 1000 health instead.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(20, "Event43ElPrecioDeUnClon_Opt1B"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 1000, characterAffected),
            }));
            return effectsAndProbabilities;
        }

        /// <summary>
        /// Chained Flee.
        /// </summary>
        private List<EventOption.effectsAndProbability> Option_Reward1_2(EventUIManager eventUiManager)
        {
            List<EventOption.effectsAndProbability> effectsAndProbabilities = new List<EventOption.effectsAndProbability>();
            // Weight 100: removes 500 health under the Opt2 key, so fleeing after Try ends the
            // same way as ignoring from the start.
            effectsAndProbabilities.Add(new EventOption.effectsAndProbability(100, "Event43ElPrecioDeUnClon_Opt2"
            , new List<Command>
            {
                new EventCommandsEffects.EventCommandHealthRemove(0f, eventUiManager, 500, characterAffected),
            }));
            return effectsAndProbabilities;
        }
        /// <summary>
        /// All acts, weight 25.
        /// </summary>
        public static readonly EventWeightData WEIGHT_DATA = new EventWeightData(ID, 25, EventInfo.Acts.ALLACTS, New);
    }
	#endregion EventForest

    /// <summary>
    /// A delegate that takes no parameters and returns EventInfo. Each New factory above matches
    /// it, so a method group like New converts to it without a wrapper. Because it is nested in
    /// Events, outside code refers to it as Events.EventInfoConstructor.
    /// </summary>
    public delegate EventInfo EventInfoConstructor();
}
