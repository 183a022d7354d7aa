/*
 * Keeps LastLoadedApplication as a public string field, null until assigned.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class LastApplicationInfo : BaseSetupObject
    {
        public string LastLoadedApplication;
    }
}
