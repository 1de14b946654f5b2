/*
 * Holds fourteen byte-sized settings as bindable properties. Each setter stores its value and then
 * raises PropertyChanged with that property's name, so WPF bindings on the name re-read the
 * getter. The event fires on every assignment, even when the value is unchanged.
 */
using System;
using System.ComponentModel;

namespace TelviLix
{
    public class ParamClassDef : INotifyPropertyChanged
    {
        /// <summary>
        /// Fields start at 0 until assigned. Values can be anything from 0 to 255, since no setter
        /// limits them further.
        /// </summary>
        private byte m_rdRev;
        private byte m_lowSpdSel;
        private byte m_lcpDa;
        private byte m_vspDivSel;
        private byte m_uvloSel;
        private byte m_lipHysPd;
        private byte m_lcpHys;
        private byte m_fgMod;
        private byte m_fgPu;
        private byte m_chargeSel;
        private byte m_lcpSel;
        private byte m_thecompMd;
        private byte m_ltpSel;
        private byte m_otpDis;
        /// <summary>
        /// The string passed to OnPropertyChanged must match the property name exactly, because
        /// bindings listen by name; a misspelled name leaves the bound view showing the old value.
        /// </summary>
        public byte RdRev
        {
            get { return m_rdRev; }
            set { m_rdRev = value; OnPropertyChanged("RdRev"); }
        }
        public byte LowSpdSel
        {
            get { return m_lowSpdSel; }
            set { m_lowSpdSel = value; OnPropertyChanged("LowSpdSel"); }
        }
        public byte LcpDa
        {
            get { return m_lcpDa; }
            set { m_lcpDa = value; OnPropertyChanged("LcpDa"); }
        }
        public byte VspDivSel
        {
            get { return m_vspDivSel; }
            set { m_vspDivSel = value; OnPropertyChanged("VspDivSel"); }
        }
        public byte UvloSel
        {
            get { return m_uvloSel; }
            set { m_uvloSel = value; OnPropertyChanged("UvloSel"); }
        }
        public byte LipHysPd
        {
            get { return m_lipHysPd; }
            set { m_lipHysPd = value; OnPropertyChanged("LipHysPd"); }
        }
        public byte LcpHys
        {
            get { return m_lcpHys; }
            set { m_lcpHys = value; OnPropertyChanged("LcpHys"); }
        }
        public byte FgMod
        {
            get { return m_fgMod; }
            set { m_fgMod = value; OnPropertyChanged("FgMod"); }
        }
        public byte FgPu
        {
            get { return m_fgPu; }
            set { m_fgPu = value; OnPropertyChanged("FgPu"); }
        }
        public byte ChargeSel
        {
            get { return m_chargeSel; }
            set { m_chargeSel = value; OnPropertyChanged("ChargeSel"); }
        }
        public byte LcpSel
        {
            get { return m_lcpSel; }
            set { m_lcpSel = value; OnPropertyChanged("LcpSel"); }
        }
        public byte ThecompMd
        {
            get { return m_thecompMd; }
            set { m_thecompMd = value; OnPropertyChanged("ThecompMd"); }
        }
        public byte LtpSel
        {
            get { return m_ltpSel; }
            set { m_ltpSel = value; OnPropertyChanged("LtpSel"); }
        }
        public byte OtpDis
        {
            get { return m_otpDis; }
            set { m_otpDis = value; OnPropertyChanged("OtpDis"); }
        }
        /// <summary>
        /// WPF bindings subscribe here, and a handler added from code receives the same
        /// notifications.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers this does nothing. It is protected so a derived class can raise the
        /// event for its own properties, and the sender is this object.
        /// </summary>
        protected void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
