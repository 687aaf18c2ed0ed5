/*
 * Turns bank create and edit DTOs into Banco entities through AutoMapper and stores them with the
 * bank repository. The generic base class gets the same repository and supplies the other
 * operations.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;
using Domain.DTOs.Banco;

namespace BusinessLayer
{
    public class BancoService : GenericService<Banco>, IBancoService
    {
        private readonly IBancoRepository _bancoRepository;
        private readonly IMapper _mapper;

        public BancoService(IBancoRepository bancoRepository, IMapper mapper)
            :base(bancoRepository)
        {
            _bancoRepository = bancoRepository;
            _mapper = mapper;
        }

        public async Task Add(BancoDTOCreate bancoDTOCreate)
        {
            await _bancoRepository.Add(_mapper.Map<Banco>(bancoDTOCreate));
        }

        public async Task Update(Guid id, BancoDTOEdit bancoDTOEdit)
        {
            // The entity is loaded first so that the edit DTO is laid over its current values.
            // Reading Result waits for the lookup to finish, and an id with no match throws before
            // any mapping is done.
            var banco = _bancoRepository.GetById(id);
            if (banco.Result == null) throw new KeyNotFoundException();
            await _bancoRepository.Update(_mapper.Map(bancoDTOEdit, banco.Result));
        }
    }
}
