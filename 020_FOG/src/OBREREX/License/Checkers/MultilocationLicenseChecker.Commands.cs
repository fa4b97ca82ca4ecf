/*
 * LicenseTokenFactory builds the license tokens handed out for one individual checker, in three
 * states: demo (allowed, demo mode), allowed (allowed, not demo) and forbidding (not allowed, demo
 * mode). When a definition asks to keep track of the license, the token holds a reference to the
 * owning checker, and disposing it calls StopLicense on that owner once. Forbidding tokens are
 * never given an owner, so disposing them releases nothing. Demo mode can be switched later
 * through the factory, but only on tokens of its own private type.
 */
namespace OBREREX.License.Checkers
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using FOG.Interfaces;
    using FOG.License.Checkers;

    public sealed class LicenseTokenFactory
    {        
        /// <summary>
        /// The owner serves two roles: it is the checker that tracked tokens release on Dispose,
        /// and it turns error codes into text for forbidding tokens.
        /// </summary>
        public LicenseTokenFactory(BaseIndividualLicenseChecker licenseOwner)
        {
			LicenseOwner = licenseOwner;
        }

		private BaseIndividualLicenseChecker LicenseOwner
        { get; set; }

        public ILicenseToken CreateDemoToken(LicenseTokenDefinition definition)
        {
			return new LicenseToken
				(
					definition.KeepTrackOfThisLicense ? LicenseOwner : null ,
					definition
				)
            {
                Allowed = true,
                IsDemoMode = true
            };
        }

		/// <summary>
		/// Tokens of any other ILicenseToken type are left unchanged, since only the private
		/// LicenseToken exposes a setter.
		/// </summary>
		public void EnableDemoMode(ILicenseToken token)
		{
			if (token is LicenseToken)
				((LicenseToken)token).IsDemoMode = true;
		}

		/// <summary>
		/// A token that is not allowed stays in demo mode, so a forbidding token keeps IsDemoMode
		/// true after this call.
		/// </summary>
		public void DisableDemoModeIfAllowed(ILicenseToken token)
		{
			if (token.Allowed && token is LicenseToken)
				((LicenseToken)token).IsDemoMode = false;
		}

        public ILicenseToken CreateAllowedToken(LicenseTokenDefinition definition)
        {
			return new LicenseToken
						(
							definition.KeepTrackOfThisLicense ? LicenseOwner : null,
							definition
						)
			{
				Allowed = true,
				IsDemoMode = false
			};
        }

        /// <summary>
        /// ErrorCode keeps the constructor's lpLicencePassed, so IsExpired, IsTampered and
        /// IsUserDeactivated all read false on this token.
        /// </summary>
        public ILicenseToken CreateForbiddingToken(LicenseTokenDefinition definition)
        {
			return new LicenseToken
					(
						definition
					)
			{
				Allowed = false,
				IsDemoMode = true
			};
        }

        /// <summary>
        /// The constructor runs before the initializer, so the definition's description is
        /// overwritten with the decoded text. This overload needs a non-null LicenseOwner.
        /// </summary>
        public ILicenseToken CreateForbiddingToken(LicenseTokenDefinition definition, LicenseProtectorStatus errorCode)
        {
			return new LicenseToken
					(
						definition
					)
			{
				Allowed = false,
				IsDemoMode = true,
                LicenseDescription = LicenseOwner.DecodeStandardReturnCode(errorCode),
                ErrorCode = errorCode
			};
        }

        /// <summary>
        /// Private, so only this factory can create tokens; callers reach them through the
        /// implemented interfaces.
        /// </summary>
        private class LicenseToken : ILicenseToken, ILicenseTokenDetails, ILicenseTokenDependencies, IDisposable
        {
            private BaseIndividualLicenseChecker m_licenseOwner;
            
			public LicenseToken(LicenseTokenDefinition definition)
				: this(null, definition)
            {
               
            }

			/// <summary>
			/// Allowed and IsDemoMode stay false here until the factory's object initializer sets
			/// them; ErrorCode starts as lpLicencePassed.
			/// </summary>
			public LicenseToken(BaseIndividualLicenseChecker licenseOwner, LicenseTokenDefinition definition)
			{
				m_licenseOwner = licenseOwner;
				Location = definition.LicenseLocation;
				ErrorCode = LicenseProtectorStatus.lpLicencePassed;
				LicenseType = definition.LicenseType;
				InternalModuleName = definition.InternalModuleName;
				LicenseDescription = definition.Description;
                ConstitutingModulesList = new List<string>();
			}
            public LicenseModuleType LicenseType { get; set; }
            public string InternalModuleName { get; set; }

            public LicenseLocation Location { get; set; }
            public bool Allowed { get; set; }
            
            public bool IsDemoMode { get; set; }
            public string LicenseDescription { get; set; }

            /// <summary>
            /// Starts empty. ConstitutingModuleNames returns this same list, so names added later
            /// also appear through it.
            /// </summary>
            private IList<string> ConstitutingModulesList { get; set; }
            public void AddConstitutingModuleName(string moduleName)
            {
                ConstitutingModulesList.Add(moduleName);
            }

            public IEnumerable<string> ConstitutingModuleNames
            {
                get { return this.ConstitutingModulesList; }
            }

			internal LicenseProtectorStatus ErrorCode { get; set; }
			/// <summary>
			/// Each of the three status flags compares ErrorCode with a single status value.
			/// </summary>
			public bool IsUserDeactivated
			{
				get { return ErrorCode == LicenseProtectorStatus.lpUserIsDeactivated; }
			}

			public bool IsTampered
			{
				get { return ErrorCode == LicenseProtectorStatus.lpLicTampered; }
			}

			public bool IsExpired
			{
				get { return ErrorCode == LicenseProtectorStatus.lpLicenceExpired; }
			}

            /// <summary>
            /// Clearing the field after StopLicense means a second Dispose does nothing.
            /// </summary>
            public void Dispose()
            {
                if (m_licenseOwner != null)
                {
                    m_licenseOwner.StopLicense(this);
                    m_licenseOwner = null;
                }
            }
        }
    }
}
