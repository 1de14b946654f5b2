/*
 * Event data that carries values from an event raiser to its handlers. The constructor chosen
 * decides whether it holds a special register configuration or a name, place and age trio. Each
 * value can also be set later through its property.
 */
using System;

namespace TelviLix
{
    public class PassValuesEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves every field at its default, so callers fill in values through the properties.
        /// </summary>
        public PassValuesEventArgs()
        {

        }
        public PassValuesEventArgs(ParamStructureDef.S_SpecialRegCfg sMotorParamCfg)
        {
            m_sPassSpecialRegCfg = sMotorParamCfg;
        }

        public PassValuesEventArgs(string refName, string refPlace, int refAge)
        {
            _name = refName;
            _place = refPlace;
            _age = refAge;
        }

        private string _name;
        private string _place;
        private int _age;

        /// <summary>
        /// Holds the struct passed to the second constructor, and stays at its default value when
        /// another constructor is used.
        /// </summary>
        private ParamStructureDef.S_SpecialRegCfg m_sPassSpecialRegCfg;
        public ParamStructureDef.S_SpecialRegCfg SpecialParamCfg
        {
            get { return m_sPassSpecialRegCfg; }
            set { m_sPassSpecialRegCfg = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Place
        {
            get { return _place; }
            set { _place = value; }
        }

        public int Age
        {
            get { return _age; }
            set { _age = value; }
        }
    }
}
