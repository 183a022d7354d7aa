/*
 * Company and company-user data access over the shared FentenorDataContext, with saves, deletes
 * and error logging going through the BaseRepository helpers. Every public method wraps its work
 * in a try/catch that records the exception with CaptureErrorLog and then returns a neutral value
 * (an empty list or false) instead of throwing. Company users are upserted by company and
 * case-insensitive email, so saving an existing address reactivates that row rather than adding a
 * second one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Enums;
using Fentenor.Model;

namespace FenteNor.Repository
{
	public class CompanyRepository : BaseRepository<FentenorDataContext>
	{
		#region Members

		private const string CODE_FILE = "CompanyRepository";

		#endregion

		/// <summary>
		/// Returns companies whose Dealer field equals E_False.False, minus one company excluded by
		/// its fixed Id, optionally limited to Active ones, plus one blank entry.
		/// </summary>
		public List<Company> LoadDealers(bool activeOnly)
		{
			var dealerList = new List<Company>();
			try
			{
				if (activeOnly)
					dealerList = DataContext.Companies.Where(a => a.Dealer == E_False.False
																&& a.ActiveState == E_ActiveState.Active
																&& !a.Id.ToString().Equals("25991269-35da-4453-979f-d4b3d06c989f")).ToList();
				else
					dealerList = DataContext.Companies.Where(a => a.Dealer == E_False.False
																&& !a.Id.ToString().Equals("25991269-35da-4453-979f-d4b3d06c989f")).ToList();

				// The blank entry has Guid.Empty and an empty Name, so the in-memory sort below
				// puts it ahead of every non-empty name. It is skipped if the query throws.
				dealerList.Add(new Company { Id = Guid.Empty, Name = string.Empty });
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}

			return dealerList.OrderBy(a => a.Name).ToList();
		}

		public List<Company> LoadAll()
		{
			var result = new List<Company>();
			try
			{
				// Filters out the company whose Name is exactly "Fentenor"; the comparison is on
				// the full name, not a prefix.
				result = DataContext.Companies.Where(a => a.Name != "Fentenor"
											 	&& a.ActiveState == E_ActiveState.Active).OrderBy(a => a.Name).ToList();
			}

			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			} 
			return result;
		}

		public List<CompanyUser> LoadCompanyUsers(Guid companyId)
		{
			var companyUsers = new List<CompanyUser>();
			try
			{
				companyUsers = DataContext.CompanyUsers.Where(a => a.CompanyId.Equals(companyId)
																&& a.ActiveState == E_ActiveState.Active).OrderBy(a => a.Email).ToList();
			}

			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return companyUsers;
		}

		public bool SaveCompanyUser(CompanyUser model)
		{
			var result = false;
			try
			{
				var data = DataContext.CompanyUsers.Where(a => a.CompanyId.Equals(model.CompanyId)
															  && a.Email.ToLower().Equals(model.Email.ToLower())).FirstOrDefault();
				if (data != null)
				{
					// An existing row keeps its own Id and other fields. Only the state, user type
					// and timestamp are copied from the model, and the model itself is not saved.
					data.ActiveState = E_ActiveState.Active;
					data.UserType = model.UserType;
					data.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;

					Save(data);
				}
				else
					Save(model);

				result = true;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return result;
		}
		public bool DeleteUser(Guid userId)
		{
			var result = false;
			try
			{
				// Reports true whenever Delete returns without throwing.
				Delete<CompanyUser>(a=>a.Id.Equals(userId));
				result = true;
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
			return result;
		}
		/// <summary>
		/// The list reference is never replaced; each company in it gets its CompanyUsers set. Any
		/// state other than InActive is included. An exception part way through leaves the earlier
		/// companies filled and the rest untouched.
		/// </summary>
		private void GetCompanyUsers(ref List<Company> customerList)
		{
			try
			{
				foreach (var customer in customerList)
				{
					var users = DataContext.CompanyUsers.Where(a => a.CompanyId.Equals(customer.Id)
																	&& a.ActiveState != E_ActiveState.InActive).ToList();
					if (users != null)
						customer.CompanyUsers = users;
				}
			}
			catch (Exception ex)
			{
				CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
			}
		}
	}
}
