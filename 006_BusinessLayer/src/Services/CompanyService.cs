/*
 * Serves company data by reading entities through the repository and converting them with the
 * injected mapper, which depends on the Company-to-CompanyInfo map declared in BusinessProfile.
 */
using AutoMapper;
using BusinessLayer.Model.Interfaces;
using BusinessLayer.Model.Models;
using DataAccessLayer.Model.Interfaces;
using System.Collections.Generic;

namespace BusinessLayer.Services
{
    public class CompanyService : ICompanyService
    {
        private readonly ICompanyRepository _companyRepository;
        private readonly IMapper _mapper;

        public CompanyService(ICompanyRepository companyRepository, IMapper mapper)
        {
            _companyRepository = companyRepository;
            _mapper = mapper;
        }
        public IEnumerable<CompanyInfo> GetAllCompanies()
        {
            var companies = _companyRepository.GetAll();
            // Mapping to IEnumerable<CompanyInfo> converts each element with that Company map.
            return _mapper.Map<IEnumerable<CompanyInfo>>(companies);
        }

        public CompanyInfo GetCompanyByCode(string companyCode)
        {
            var company = _companyRepository.GetByCode(companyCode);
            // A null company from the repository maps to null under AutoMapper's default settings.
            return _mapper.Map<CompanyInfo>(company);
        }

    }
}
